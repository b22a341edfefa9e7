/*
 * Drives the ad features through the Game base: each test starts the start screen, acts by script
 * lines such as "tap" and "wait", then checks the console log, PlayerPrefs and which lock objects
 * are active. Unlocking always goes through the Ads Button and the kid-lock sum, via Unlock below.
 * PlayerPrefs set before Start decide the state the start screen loads with.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AdsTests : Game
{
	[Fact]
	public void AdsButtonPlaysTheWeightedPickBehindTheKidLockAndItsRewardUnlocks()
	{
		Start();
		Unlock();
		Assert.Contains("IronSource: showRewardedVideo", Log.ToString());
		// The first unlock moves the saved provider index on to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("AdIndex"));
		Assert.False(Find("Ads Lock").activeSelf || Find("floor1_lock").activeInHierarchy);
		Assert.True(Find("Unlock Animation").activeSelf);
		Assert.True(PlayerPrefs.HasKey("AdsTimer"));
	}

	[Fact]
	public void AnUnreadyPickFallsBackToTheFirstReadyProviderAndKeepsItsIndex()
	{
		// With index 2 and no network, the provider at that pick is not ready, so the video comes
		// from IronSource and the index stays 2.
		PlayerPrefs.SetInt("AdIndex", 2);
		Application.internetReachability = NetworkReachability.NotReachable;
		Start();
		Unlock();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.Contains("IronSource: showRewardedVideo", Log.ToString());
		Assert.Equal(2, PlayerPrefs.GetInt("AdIndex"));
		// A saved time long past means the unlock has run out and the Ads Button is offered again,
		// so a second unlock can be tried with the network back.
		PlayerPrefs.SetString("AdsTimer", new DateTime(2000, 1, 1).ToString());
		Start();
		Unlock();
		Assert.Contains("PlayFullScreenMovie", Log.ToString());
		Assert.Equal(3, PlayerPrefs.GetInt("AdIndex"));
		Assert.False(Find("Ads Lock").activeSelf);
	}

	[Fact]
	public void UnlockCountsDownTwentyMinutesFromTheSavedTimeOpensTheFloorsThenOnlyTheKeptLocksReturn()
	{
		// Ten minutes already used of the twenty, so Start opens the floors at once and the timer
		// shows the nine-odd minutes left, such as 09:59.
		PlayerPrefs.SetString("AdsTimer", DateTime.Now.AddMinutes(-10).ToString());
		// A floor whose video count is 0 is opened for good, so its lock must stay off when the
		// timed locks return.
		PlayerPrefs.SetInt("Floor3_Count", 0);
		Start();
		Assert.False(Find("Ads Lock").activeSelf || Find("floor1_lock").activeInHierarchy);
		Assert.Matches("^09:[0-5][0-9]$", Find("Ads Timer").GetComponent<Text>().text);
		// Ten minutes on: the unlock has run out.
		Find("AdsController").GetComponent<AdsController>().m_TimeWatched = DateTime.Now.AddMinutes(-20);
		Line("wait 0.1");
		Assert.True(Find("Lock Animation").activeSelf);
		Assert.False(Find("Ads Timer").activeSelf);
		Line("wait 1");
		Assert.True(Find("Ads Lock").activeSelf && Find("floor1_lock").activeInHierarchy);
		Assert.False(Find("floor3_lock").activeInHierarchy || Find("Lock Animation").activeSelf);
	}

	[Fact]
	public void AmazonHidesTheAdButtonsAndTheSignsFollowTheNetwork()
	{
		// Both settings are read during Start, so they are put back right after it and the asserts
		// see what Start built.
		Environment.SetEnvironmentVariable("GAME_STORE", "amazon");
		Application.internetReachability = NetworkReachability.NotReachable;
		Start();
		Environment.SetEnvironmentVariable("GAME_STORE", null);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.False(Find("Ads Button").activeSelf);
		Assert.True(Find("Ads Offline").activeSelf);
		Assert.False(Find("Ads Online").activeSelf);
	}

	[Fact]
	public void EachFloorVideoLowersItsCountAndAtZeroTheLockOpens()
	{
		// One video left on floor 4; floor 1 keeps its count, which one video lowers to 9.
		PlayerPrefs.SetInt("Floor4_Count", 1);
		Start();
		Line("tap play_button");
		Line("wait 1");
		Line("tap Watch Ad 1");
		Line("tap Watch Ad 4");
		// A second Start reloads the screen so the counts are read back from PlayerPrefs.
		Start();
		Assert.Equal("9", Find("Watch Times 1").GetComponent<Text>().text);
		Assert.True(Find("floor1_lock").activeSelf);
		Assert.False(Find("floor4_lock").activeSelf);
	}

	[Fact]
	public void BannersFloorChangesAndAFullVideoEvery180SecondsMakeTheirAdCalls()
	{
		ApplicationModel.nextFloor = 1;
		Start();
		SceneManager.LoadScene(Runner.House);
		Host.Step();
		Line("tap down_button");
		Assert.Contains("CytarenSdk: ShowBannerBottom", Log.ToString());
		Assert.Contains("CytarenSdk: ShowBigNativeBottom", Log.ToString());
		Assert.Contains("PlayFullVideoTime\nCytarenSdk: ShowCheatBigNativeBottom", Log.ToString().Replace("\r", ""));
		Assert.Contains("CytarenSdk: ShowCheatBannerBottom", Log.ToString());
		// The full video comes every 180 seconds: none after 179, one after 180.
		Line("wait 179");
		Assert.DoesNotContain("PlayCheatFullVideo", Log.ToString());
		Line("wait 1");
		Assert.Contains("PlayCheatFullVideo", Log.ToString());
		// The start screen loaded again keeps the one timer.
		SceneManager.LoadScene(Runner.StartScreen);
		Line("wait 180");
		// Exactly two calls after another 180 seconds shows that reloading the start screen
		// started no second timer.
		Assert.Equal(2, Regex.Matches(Log.ToString(), "PlayCheatFullVideo").Count);
	}

	void Unlock()
	{
		Line("tap Ads Button");
		Line("tap " + Answer(true));
	}
}
