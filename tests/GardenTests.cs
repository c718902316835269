using UnityEngine;
using Xunit;

public class GardenTests : Play {
	static void Cut (string name) {
		Vector3 p = Get (name).transform.position;
		DragTo ("scissor", p.x, p.y);
	}

	[Fact]
	public void Holding_the_scissor_plays_its_sound_and_animation_and_release_puts_it_back () {
		Do ("scene gardenscene", "wait 0.1");
		Drag drag = Get ("scissor").GetComponent<Drag> ();
		bool playing = false, animated = false;
		// Sampled during a move, since release stops both.
		drag.ActionMoveEvent += () => { playing = Get ("scisor").GetComponent<AudioSource> ().isPlaying; animated = Get ("scissor").GetComponent<Animator> ().enabled; };
		Do ("drag -2.63 -2.11 -5 0");
		Assert.True (playing && animated);
		Assert.False (Get ("scisor").GetComponent<AudioSource> ().isPlaying);
		Assert.False (Get ("scissor").GetComponent<Animator> ().enabled);
		At (-2.63f, -2.11f, "scissor");
	}

	[Fact]
	public void Each_fruit_is_counted_once_and_flies_onto_the_cart () {
		Do ("scene gardenscene");
		Cut ("fruit1");
		Do ("wait 1.2");
		Vector3 p = Get ("fruit1").transform.position;
		Assert.InRange (p.x, -3.12f, -0.67f);
		Assert.InRange (p.y, -2.18f, -1.18f);
		Assert.Same (Get ("rikshaw").transform, Get ("fruit1").transform.parent);
		// A second cut of the same fruit adds nothing.
		Cut ("fruit1");
		Do ("wait 0.2");
		Assert.Equal (1, GameManager.Instance.fruit_count);
		// Onto fruit2, off and back within the 0.1 s before its collider is disabled.
		Host.Press (-2.63f, -2.11f);
		Host.MoveMouse (2.5f, 0.5f);
		Host.MoveMouse (-2.63f, -2.11f);
		Host.MoveMouse (2.5f, 0.5f);
		Host.Release ();
		Do ("wait 0.2");
		Assert.Equal (2, GameManager.Instance.fruit_count);
	}

	[Fact]
	public void A_cut_during_a_checkpoint_does_not_run_the_next_checkpoint_twice () {
		Do ("scene gardenscene");
		for (int n = 1; n <= 7; n++) {
			Cut ("fruit" + n);
			Do ("wait 0.2");
		}
		Do ("wait 3");
		// fruit8 is cut while the first checkpoint is still playing; its own checkpoint must run
		// once, scrolling to -7.69.
		Cut ("fruit8");
		Do ("wait 6");
		Assert.Equal (2, Count ("particles cmp_prt play"));
		Assert.Equal (-7.69f, Get ("bg_obj").transform.localPosition.x, 2);
	}

	[Fact]
	public void A_touch_by_anything_but_fruit_does_nothing () {
		Do ("scene gardenscene");
		// Untagged, fruit1 no longer counts as fruit.
		Get ("fruit1").tag = "Untagged";
		Cut ("fruit1");
		Do ("wait 1.2");
		Assert.Equal (0, GameManager.Instance.fruit_count);
		Assert.True (Get ("fruit1").GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void Checkpoints_scroll_the_garden_and_the_cart_leaves_with_all_36 () {
		Do ("scene gardenscene");
		// Counts after each view's fruits: 7, then 1, then 7 more each; the 36th sends the cart
		// off instead.
		int[] checkpoints = { 7, 8, 15, 22, 29 };
		// The scrolls are the bg_obj x of views 1 to 5.
		float[] scrolls = { 0.5f, -7.69f, -14.39f, -21.02f, -25.95f };
		int k = 0;
		for (int n = 1; n <= 36; n++) {
			Cut ("fruit" + n);
			Do ("wait 0.2");
			Assert.Equal (n, GameManager.Instance.fruit_count);
			if (k < checkpoints.Length && n == checkpoints [k]) {
				Do ("wait 2.2");
				// tyr1 has an iTween during the checkpoint and none after it.
				Assert.NotNull (Get ("tyr1").GetComponent<iTween> ());
				Do ("wait 3.5");
				Assert.Null (Get ("tyr1").GetComponent<iTween> ());
				Assert.Equal (scrolls [k++], Get ("bg_obj").transform.localPosition.x, 2);
			}
		}
		Assert.Equal (1, Count ("sound nice_work plays"));
		Assert.Equal (1, Count ("sound amazing plays"));
		Do ("wait 5.5");
		Assert.Equal (1, Count ("sound done_great plays"));
		At (10f, -1.97f, "rikshaw");
		Assert.True (Get ("fruit36").transform.position.x > 7f);
		Assert.Equal (3.3f, Get ("next").transform.localPosition.x, 2);
		Assert.NotNull (Get ("next").GetComponent<iTween> ());
	}
}
