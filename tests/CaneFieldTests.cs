using UnityEngine;
using Xunit;

public class CaneFieldTests : Play {
	static void CutFiveCanes () {
		Do ("scene canescene");
		for (int i = 1; i <= 5; i++) {
			Vector3 p = Get ("cane" + i).transform.position;
			DragTo ("cutter", p.x, p.y);
			// Each cut takes about 2.2 s before the count and the fall are checked.
			Do ("wait 2.2");
			Assert.Equal (i, GameManager.Instance.cane_int);
			Assert.Equal (-90f, Get ("cane" + i).transform.angle, 2);
			Assert.InRange (Get ("cane" + i).transform.position.y, -1.8f, -0.45f);
		}
		// Lets the five-cane finish play out before the checks.
		Do ("wait 4");
	}

	[Fact]
	public void Five_cut_canes_send_the_cutter_off_and_the_rickshaw_on_and_make_cane1_draggable () {
		CutFiveCanes ();
		At (-27f, -4.13f, "cutter");
		At (3.04f, -2.36f, "rikshaw");
		Assert.Null (Get ("tyr1").GetComponent<iTween> ());
		Assert.True (Get ("cane1").GetComponent<BoxCollider> ().enabled);
		Assert.NotNull (Get ("cane1").GetComponent<Drag1> ());
		Assert.NotNull (Get ("cane1").GetComponent<iTween> ());
	}

	[Fact]
	public void A_cane_that_leaves_and_comes_back_within_the_wait_is_counted_once () {
		Do ("scene canescene");
		DragTo ("cutter", -6f, 3.5f);
		// The second drag reaches the same cane before the wait; it still counts once.
		DragTo ("cutter", -6f, 3.5f);
		Do ("wait 3");
		Assert.Equal (1, GameManager.Instance.cane_int);
	}

	[Fact]
	public void Cane1_follows_the_mouse_and_goes_back_on_release () {
		CutFiveCanes ();
		Vector3 start = Get ("cane1").transform.position;
		Vector3 held = start;
		// Recorded while held, since release sends the cane back.
		Get ("cane1").GetComponent<Drag1> ().ActionMoveEvent += () => held = Get ("cane1").transform.position;
		DragTo ("cane1", 5f, 2f);
		Assert.Equal (5f, held.x, 2);
		Assert.Equal (start.x, Get ("cane1").transform.position.x, 2);
	}
}
