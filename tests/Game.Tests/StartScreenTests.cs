/*
 * Tests for the start screen's intro, floor chooser, locks and daily gift. Static ApplicationModel
 * fields are set before Start to choose what the screen opens with, and Line feeds taps and waits.
 * Results are read from the clip states of the StartScene Animation, the floor1 lock's scale,
 * PlayerPrefs counts, the active scene name and the captured log. Loading a floor happens in two
 * steps: the choice is stored at once, and the scene changes to the preloader one second later.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartScreenTests : Game
{
	/// <summary>
	/// Reads a named clip state from the Animation on StartScene, so tests can check enabled, speed
	/// and normalizedTime.
	/// </summary>
	static AnimationState Clip(string name) { return Find("StartScene").GetComponent<Animation>()[name]; }
	/// <summary>
	/// The x scale of the floor1 lock shows how far the chooser is unfolded: 0.7 when open, 0 when
	/// folded.
	/// </summary>
	static float LockScale() { return Find("floor1_lock").transform.localScale.x; }

	[Fact]
	public void IntroPlaysAndFadesTheOverlayOrTheChooserShowsAtOnce()
	{
		// With goto2ndScreen false the intro clip runs, and within a second the overlay fades to
		// zero alpha and is deactivated.
		ApplicationModel.goto2ndScreen = false;
		Start();
		Assert.True(Clip("intro").enabled);
		Line("wait 1");
		Assert.False(Find("overlay").activeSelf);
		Assert.Equal(0f, Find("overlay").GetComponent<SpriteRenderer>().color.a);

		// With goto2ndScreen true the start clip sits at its end, with normalizedTime 1 and speed
		// 0, so the chooser is already open.
		ApplicationModel.goto2ndScreen = true;
		Start();
		Line("wait 1");
		Assert.True(Clip("start").enabled);
		Assert.Equal((1f, 0f), (Clip("start").normalizedTime, Clip("start").speed));
		Assert.Equal(0.7f, LockScale(), 3);
	}

	[Fact]
	public void PlayOpensTheChooserAndClosesTheBannerCloseFoldsItOnIosLiteFloor1Loads()
	{
		ApplicationModel.goto2ndScreen = false;
		Start();
		Line("tap play_button");
		Line("wait 1");
		// Play runs the start clip forward at speed 1 and hides the banner; Close runs it backward
		// at speed -1, folding the lock scale to 0.
		Assert.Equal((true, 1f), (Clip("start").enabled, Clip("start").speed));
		Assert.Equal(0.7f, LockScale(), 3);
		Assert.False(Find("notification_banner").activeSelf);
		Line("tap close_button");
		Line("wait 1");
		Assert.Equal((true, -1f), (Clip("start").enabled, Clip("start").speed));
		Assert.Equal(0f, LockScale(), 3);
		// Play and Close each ask for the cheat banner and a timed full video.
		Assert.Equal(2, Regex.Matches(Log.ToString(), @"CytarenSdk: ShowCheatBannerBottom\s+CytarenSdk: PlayFullVideoTime").Count);

		// With the iOS lite flag set, Play skips the chooser and goes straight to floor 1 at x
		// -2.2 through the preloader scene.
		ApplicationModel.nextFloor = 0;
		Start();
		GameData.instance.isIosLite = true;
		Line("tap play_button");
		Line("wait 1");
		Assert.Equal((1, -2.2f), (ApplicationModel.nextFloor, ApplicationModel.floorX));
		Assert.Equal("PreloaderScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AFloorButtonStoresFloorAndXThenFadesAndLoadsTheHouse()
	{
		ApplicationModel.goto2ndScreen = false;
		ApplicationModel.nextFloor = 0;
		ApplicationModel.floorX = 0;
		Start();
		Line("wait 1");
		// The point 710 378 hits a floor button, which stores floor 1 and x -2.31 at once and
		// starts the overlay fade; the scene changes a second later, and after another second the
		// camera is at about (0.3, -13.6).
		Line("tap 710 378");
		Assert.Equal(1, ApplicationModel.nextFloor);
		Assert.Equal(-2.31f, ApplicationModel.floorX, 2);
		Assert.True(Find("overlay").GetComponent<SpriteRenderer>().color.a > 0);
		Assert.Equal("StartScreen", SceneManager.GetActiveScene().name);
		Line("wait 1");
		Assert.Equal("PreloaderScene", SceneManager.GetActiveScene().name);
		Line("wait 1");
		Vector3 camera = Find("Main Camera").transform.position;
		Assert.Equal(0.3f, camera.x, 1);
		Assert.Equal(-13.6f, camera.y, 1);
	}

	[Fact]
	public void AShownLockTakesItsFloorsTouchUntilItsCountIsDone()
	{
		ApplicationModel.goto2ndScreen = true;
		Start();
		Line("wait 1");
		// While floor3's lock is shown, its tap loads nothing; after the count is set to 1 and
		// Watch Ad 3 is tapped, the same tap loads floor index 2.
		Line("tap floor3");
		Line("wait 1");
		Assert.Equal("StartScreen", SceneManager.GetActiveScene().name);
		PlayerPrefs.SetInt("Floor3_Count", 1);
		Line("tap Watch Ad 3");
		Line("tap floor3");
		Line("wait 1");
		Assert.Equal((2, "PreloaderScene"), (ApplicationModel.nextFloor, SceneManager.GetActiveScene().name));
	}

	[Fact]
	public void TheGiftLowersEachFloorCountHidesTheLocksAndIsTakenOnce()
	{
		Start();
		// Taking the gift moves Floor3 from 3 to 2, leaves Floor1 at 0, and hides both the floor1
		// lock and the gift button.
		PlayerPrefs.SetInt("Floor3_Count", 3);
		Line("tap nextday_gift_button");
		Assert.True(Find("nextday_gift_window").activeSelf);
		Line("tap get_button");
		Assert.Equal((0, 2), (PlayerPrefs.GetInt("Floor1_Count"), PlayerPrefs.GetInt("Floor3_Count")));
		Assert.False(Find("floor1_lock").activeSelf || Find("nextday_gift_button").activeSelf);

		// After a fresh Start the gift stays taken, so neither the window nor its button shows,
		// and only one video was requested in the whole test.
		Start();
		Line("tap play_button");
		Assert.False(Find("nextday_gift_window").activeSelf || Find("nextday_gift_button").activeSelf);
		Assert.Single(Regex.Matches(Log.ToString(), "PlayVideo"));
	}
}
