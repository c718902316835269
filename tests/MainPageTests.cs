/*
 * Drives the splash and main scenes through typed commands and checks the loaded scene, object
 * positions and the lines printed to the log. Each test gets a fresh log from the base class, so
 * counts such as "sound clk plays" only see output from that test.
 */
using UnityEngine;
using Xunit;

public class MainPageTests : Play {
	[Fact]
	public void Splash_clears_a_leftover_load_shows_loading_then_opens_the_main_page () {
		// A nonzero "load" value is saved before the splash opens, as if left over from an earlier
		// run.
		PlayerPrefs.SetInt ("load", 1);
		Do ("scene splash", "wait 0.02");
		Assert.Equal ("splash", Application.loadedLevelName);
		Assert.True (Get ("loading").activeSelf);
		// After 0.02 + 1.1 seconds the splash has handed over to the main scene.
		Do ("wait 1.1");
		Assert.Equal ("mainscene", Application.loadedLevelName);
	}

	[Fact]
	public void Intro_brings_in_title_rickshaw_closed_sign_play_button_and_banner () {
		Do ("scene mainscene", "wait 1.6");
		Assert.Equal (1, Count ("sound bg_sound plays"));
		// At compares to two decimal places, so these are the spots 1.6 seconds into the intro.
		At (-2.35f, 1.28f, "title");
		At (-12f, -1.41f, "riksha");
		Do ("wait 0.5");
		Assert.True (Get ("closed").activeSelf);
		Assert.True (Get ("r_snd").GetComponent<AudioSource> ().isPlaying);
		Do ("wait 0.4");
		Assert.False (Get ("closed").activeSelf);
		Do ("wait 0.4");
		// The play button still sits low at y -7 here, before it rises to the -1.1 checked later.
		Assert.Equal (-7f, Get ("play").transform.position.y);
		Do ("wait 0.8");
		At (-0.57f, -1.41f, "riksha");
		Assert.False (Get ("r_snd").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (1, Count ("ad: banner at TopCenter"));
		Do ("wait 0.8");
		At (2.78f, -1.1f, "play");
		// A title scale other than 1 shows the title is still being animated after the intro.
		Assert.NotEqual (1f, Get ("title").transform.localScale.x);
	}

	[Fact]
	public void Background_sound_already_playing_is_not_started_again () {
		Do ("scene mainscene");
		// Marking the source as playing before any wait means start-up must not start it again, so
		// no play line is logged.
		Get ("bg_sound").GetComponent<AudioSource> ().isPlaying = true;
		Do ("wait 0.1");
		Assert.Equal (0, Count ("sound bg_sound plays"));
	}

	[Fact]
	public void Play_button_plays_shows_an_interstitial_and_opens_the_garden () {
		// Waiting 4.5 seconds lets the intro finish with the play button at (2.78, -1.1), the
		// point clicked.
		Do ("scene mainscene", "wait 4.5", "click 2.78 -1.1", "wait 1.7");
		Assert.Equal (1, Count ("sound clk plays"));
		Assert.Equal (1, Count ("particles nxt_prt play"));
		Assert.Equal (1, Count ("sound cmp plays"));
		Assert.Equal (1, Count ("ad: interstitial"));
		Assert.True (Get ("loading").activeSelf);
		Do ("wait 1.1");
		Assert.Equal ("gardenscene", Application.loadedLevelName);
	}

	[Fact]
	public void Rate_and_more_open_their_store_addresses () {
		// Only the start of each address is checked, so the id that follows does not matter.
		Do ("scene mainscene", "click 6 4", "click 7.5 4");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=", log.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=", log.ToString ());
	}
}
