/*
 * Walks the playland scene through its intro and then each button press in turn, checking which of
 * btn1, btn2 and btn3 is enabled at each stage, along with positions, sounds and tweens. PlayTo
 * replays the intro and a chosen number of presses, so each test starts at the stage where the one
 * before it ends.
 */
using UnityEngine;
using Xunit;

public class PlaylandTests : Play {
	/// <summary>
	/// The tests tell which press is currently allowed from the button component's enabled flag.
	/// </summary>
	static bool Enabled (string button) { return Get (button).GetComponent<tk2dButton> ().enabled; }

	/// <summary>The intro, then the buttons pressed in turn: btn1, then the btn2/btn3 spot.</summary>
	static void PlayTo (int presses) {
		// The intro test's waits add up to 0.1 + 1.9 + 2.7 + 1.1 + 2.1 + 2.6 = 10.5 seconds,
		// ending with btn1 enabled, so 10.6 seconds is just past it.
		Do ("scene playland", "wait 10.6");
		// btn2 and btn3 share the spot (-1.4, -1). The stages take 4.8, 5.0 and 5.2 seconds after
		// their clicks, so a 5.2-second wait covers each one.
		string[] clicks = { "click -4.38 -0.88", "click -1.4 -1", "click -1.4 -1" };
		// A presses value above 3 would index past clicks and throw.
		for (int i = 0; i < presses; i++) Do (clicks [i], "wait 5.2");
	}

	[Fact]
	public void Intro_boards_both_children_then_enables_btn1_only_at_its_end () {
		// Set beforehand to show that entering playland resets it to false within 0.1 seconds.
		GameManager.Instance.play_bol = true;
		Do ("scene playland", "wait 0.1");
		Assert.Equal (1, Count ("ad: banner at BottomCenter"));
		Assert.False (GameManager.Instance.play_bol);
		Do ("wait 1.9");
		Assert.False (Get ("ch1").activeSelf);
		Assert.True (Get ("b_ch1").activeSelf);
		// This btn1 click comes mid-intro. The later count of zero clk sounds shows it is not
		// acted on.
		Do ("wait 2.7", "click -4.38 -0.88");
		Assert.Equal (1.5f, Get ("gate1").transform.localScale.x, 2);
		Do ("wait 1.1");
		Assert.Equal (-45f, Get ("round").transform.angle, 2);
		Assert.NotEqual (0f, Get ("swing1").transform.angle);
		Do ("wait 2.1");
		Assert.False (Get ("ch2").activeSelf);
		Assert.True (Get ("b_ch2").activeSelf);
		Assert.False (Enabled ("btn1"));
		Do ("wait 2.6");
		Assert.Equal (1.5f, Get ("gate2").transform.localScale.x, 2);
		Assert.Equal (1, Count ("sound amazing plays"));
		At (-3.99f, -0.28f, "hand");
		Assert.True (Enabled ("btn1"));
		Assert.Equal (0, Count ("sound clk plays"));
		Assert.NotNull (Get ("swing").GetComponent<iTween> ());
	}

	[Fact]
	public void Generator_runs_the_round_until_stopped_then_enables_btn2 () {
		PlayTo (0);
		// By 1.7 seconds after the press, btn1 has moved from (-4.38, -0.88) to (-4.177, -0.933)
		// while the generator runs.
		Do ("click -4.38 -0.88", "wait 0.2");
		Assert.False (Enabled ("btn1"));
		Do ("wait 1.5");
		At (-4.177f, -0.933f, "btn1");
		Assert.True (Get ("on").activeSelf);
		Assert.False (Get ("off").activeSelf);
		Assert.True (Get ("genrator").GetComponent<AudioSource> ().isPlaying);
		Assert.NotNull (Get ("round").GetComponent<iTween> ());
		// At 4.8 seconds the round's tween is gone and the generator sound has stopped.
		Do ("wait 3.1");
		Assert.Null (Get ("round").GetComponent<iTween> ());
		Assert.False (Get ("genrator").GetComponent<AudioSource> ().isPlaying);
		Assert.True (Enabled ("btn2"));
		Assert.False (Enabled ("btn3"));
	}

	[Fact]
	public void Gate1_lets_the_first_child_off_and_enables_btn3 () {
		PlayTo (1);
		Do ("click -1.4 -1", "wait 0.6");
		Assert.False (Enabled ("btn2"));
		Assert.Equal (0f, Get ("gate1").transform.localScale.x, 2);
		Do ("wait 4.4");
		At (8f, -2.24f, "ch1");
		// Either particle system may play, as long as two plays are logged in total.
		Assert.Equal (2, Count ("particles f_cmp play") + Count ("particles s_cmp play"));
		Assert.True (Enabled ("btn3"));
		Assert.False (Enabled ("btn2"));
	}

	[Fact]
	public void Gate2_lets_the_second_child_off_brings_btn1_back_and_next_in () {
		PlayTo (2);
		Do ("click -1.4 -1", "wait 0.1");
		Assert.False (Enabled ("btn3"));
		Do ("wait 5.1");
		Assert.Equal (0f, Get ("gate2").transform.localScale.x, 2);
		At (8f, -2.24f, "ch2");
		// btn1 is back at its starting spot after being moved down by its own press.
		At (-4.38f, -0.88f, "btn1");
		Assert.True (Enabled ("btn1"));
		Assert.Equal (1, Count ("sound good plays"));
		Assert.False (Get ("on").activeSelf);
		Assert.False (Get ("genrator").GetComponent<AudioSource> ().isPlaying);
		At (3.9f, -2.61f, "next");
	}

	[Fact]
	public void Next_opens_the_juice_scene_with_play_bol_set () {
		PlayTo (3);
		Do ("click 3.9 -2.61", "wait 1.8");
		Assert.Equal ("juicescene", Application.loadedLevelName);
		// play_bol is left true on leaving playland, the flag the intro test shows is reset on
		// entry.
		Assert.True (GameManager.Instance.play_bol);
	}
}
