using UnityEngine;
using Xunit;

public class FarmAndJuiceTests : Play {
	[Fact]
	public void Pipes_snap_in_order_and_the_last_one_enables_the_valve () {
		// pipe2 is grabbed first while its collider is off, so it stays put.
		Do ("scene cowfarm", "drag 3.5 1.5 -2.5 -1.8");
		At (3.5f, 1.5f, "pipe2");
		// Where each pipe snaps; each snap turns its own collider off and the next one's on.
		float[,] places = { { -3.29f, -2.69f }, { -2.959f, -2.786f }, { -2.441f, -2.694f }, { -1.64f, -2.557f } };
		for (int i = 1; i <= 4; i++) {
			Assert.False (Get ("walve").GetComponent<tk2dButton> ().enabled);
			DragTo ("pipe" + i, -2.5f, -1.8f);
			At (places [i - 1, 0], places [i - 1, 1], "pipe" + i);
			Assert.False (Get ("pipe" + i).GetComponent<BoxCollider> ().enabled);
			if (i < 4) Assert.True (Get ("pipe" + (i + 1)).GetComponent<BoxCollider> ().enabled);
		}
		Assert.Equal (1, Count ("particles cmp_prt play"));
		Assert.Equal (1, Count ("sound cmp plays"));
		Assert.True (Get ("walve").GetComponent<tk2dButton> ().enabled);
	}

	[Fact]
	public void Ice_dropped_outside_its_box_goes_back_and_the_on_button_stays_off () {
		// (-3, -1) lies outside the ice's box, while (3, -1) in the next test lies inside it.
		Do ("scene juicescene", "drag 0 2.5 -3 -1");
		At (0f, 2.5f, "ice");
		Assert.False (Get ("on").GetComponent<tk2dButton> ().enabled);
	}

	[Fact]
	public void Ice_in_its_box_snaps_for_good_enables_on_and_moves_the_hand () {
		Do ("scene juicescene", "drag 0 2.5 3 -1");
		At (2.77f, -0.23f, "ice");
		At (3.52f, 1.26f, "hand");
		Assert.True (Get ("on").GetComponent<tk2dButton> ().enabled);
		// Once snapped, the ice ignores further drags.
		Do ("drag 2.77 -0.23 -5 3");
		At (2.77f, -0.23f, "ice");
	}

	[Fact]
	public void Glasses_snap_into_their_boxes_the_first_shows_home_the_second_sends_hand1_away () {
		Do ("scene juicescene", "drag -6.5 2.5 -3.5 -1");
		At (-3.47f, -1.04f, "glass1");
		Assert.True (Get ("home").activeSelf);
		Assert.Equal (1, Count ("particles Gud play"));
		Assert.Equal (1, Count ("particles s_cmpl play"));
		Do ("drag 6.5 2.5 3 -1");
		At (3.12f, -0.95f, "glass2");
		At (8f, -0.68f, "hand1");
	}

	[Fact]
	public void Drag_tells_its_subscribers_of_grab_moves_and_release_and_each_grab_clicks () {
		Do ("scene juicescene", "wait 0.1");
		int down = 0, moves = 0, up = 0;
		Drag drag = Get ("ice").GetComponent<Drag> ();
		drag.ActionDownEvent += () => down++;
		drag.ActionMoveEvent += () => moves++;
		drag.ActionUpEvent += () => up++;
		Do ("drag 0 2.5 0 1.5", "drag 0 2.5 0 1.5");
		Assert.Equal (2, down);
		// Two drags of 1 unit at 0.25 units a step make 4 moves each.
		Assert.Equal (8, moves);
		Assert.Equal (2, up);
		Assert.Equal (2, Count ("sound click plays"));
	}
}
