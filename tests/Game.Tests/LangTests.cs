/*
 * Covers the start screen's texts, language choice and helpers: the localized strings, GameData as
 * the one instance, AudioPlayer's sources, layout and font sizing, the hint timer, the screen
 * sleep setting, event systems, MultiKeyDictionary and LockScreen's log. Most tests start the
 * start screen and read either the log, which "show" lines write to, or components found by name.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SmartLocalization;
using Xunit;

public class LangTests : Game
{
	[Fact]
	public void GameDataTakesTheDeviceLanguageThenTheTestLanguageAndStaysSingle()
	{
		// Cleared in finally so a failed assert can't leave Russian for later tests.
		Environment.SetEnvironmentVariable("GAME_DEVICE_LANGUAGE", "ru-RU");
		try
		{
			Start();
			Line("show Title");
			Assert.Contains("text \"<b>Мой домик</b>\"", Log.ToString());
			Host.Reset();
			// A rebuilt scene with a GameData set to English and the lite iOS build, which must
			// take the lite feed URL.
			Host.Build(() => { GameData d = Scenes.Make<GameData>("GameData"); d.testLanguage = "en"; d.isIosLite = true; d.xmlURLMoreAppsIOS_lite = "lite.xml"; });
			Assert.Equal("My Little House", LanguageManager.Instance.GetTextValue("Title"));
			Assert.Equal("lite.xml", GameData.instance.xmlURLMoreAppsIOS);
			GameData first = GameData.instance;
			Host.Build(() => Scenes.Make<GameData>("GameData"));
			Host.Step();
			// A second GameData is removed by the next frame, leaving the first.
			Assert.Same(first, Assert.Single(UnityEngine.Object.FindObjectsOfType<GameData>()));
		}
		finally { Environment.SetEnvironmentVariable("GAME_DEVICE_LANGUAGE", null); }
	}

	[Fact]
	public void StartScreenTextsComeFromTheirKeysBoldAndWithTheNumberReplaced()
	{
		Start();
		Line("show Title");
		Line("show PlayLabel");
		Line("show LockHint");
		Line("wait 0.2");
		// No log line may report a method that couldn't be called.
		Assert.DoesNotContain("couldn't be called", Log.ToString());
		Assert.Contains("text \"<b>My Little House</b>\"", Log.ToString());
		Assert.Contains("text \"<b>Play</b>\"", Log.ToString());
		// The lock hint has its number replaced with 10 and is not made bold.
		Assert.Contains("text \"Watch 10 videos to open this floor\"", Log.ToString());
	}

	[Fact]
	public void AudioPlayerRoutesMutesAndStopsItsSources()
	{
		Start();
		AudioPlayer audio = AudioPlayer.instance;
		Assert.Same(Find("AudioPlayer").GetComponent<AudioPlayer>(), audio);
		AudioClip line1 = AudioClip.Create("line1", 44100, 1, 44100, false), line2 = AudioClip.Create("line2", 44100, 1, 44100, false);
		audio.PlayVoiceOneShot(line1);
		audio.PlayVoiceOneShot(line2);
		// The third argument is a pitch of 2, checked to within 0.1.
		audio.PlayOneShot(line2, 0, 2);
		audio.StartPlayingSfxLoop(line2);
		audio.StartPlayingSfx2(line2);
		Host.Step();
		// A voice line asked for while one is playing is not played, so only line1 is listed.
		Assert.Equal(new[] { line1 }, audio.voicePlayer.played);
		Assert.InRange(audio.sfxPlayer.pitch, 1.9f, 2.1f);
		Assert.True(audio.sfxPlayer.isPlaying && audio.IsPlayingSfxLoop());
		try
		{
			// Muting is undone in finally so the global listener volume does not stay 0 for other
			// tests.
			audio.TurnOnAllSound(false);
			Assert.True(AudioListener.volume == 0 && audio.sfxPlayer.mute && audio.sfxPlayer2.mute);
		}
		finally { audio.TurnOnAllSound(true); }
		audio.StopAllSounds();
		Assert.False(audio.IsPlayingVoise() || audio.IsPlayingSfx() || audio.IsPlayingSfxLoop() || audio.sfxLoopingPlayer.loop || audio.IsPlayingSfx2() || audio.sfxPlayer2.loop);
	}

	[Fact]
	public void AlignAndFontResizerFitTheScreen()
	{
		Start();
		Line("show Title");
		Line("show Hint");
		Assert.Contains("Title: position (-7.9, 4.5, 0.0)", Log.ToString());
		Assert.Contains("Hint: position (0.0, 0.0, 0.0)", Log.ToString());
		// On the default screen the hint's font is 40; the screen set next makes the resizer
		// choose 60.
		Assert.Equal(40, Find("LockHint").GetComponent<Text>().fontSize);
		Host.SetScreen(1920, 1080, 440);
		SceneManager.LoadScene(Runner.StartScreen);
		Host.Step();
		Assert.Equal(60, Find("LockHint").GetComponent<Text>().fontSize);
	}

	[Fact]
	public void HintHidesAfterSixSecondsThenAtOnceAfterTheResetButtonReloads()
	{
		Start();
		GameObject title = Find("Title");
		// At 5.9 seconds the hint still shows; by 6.1 it is gone.
		Line("wait 5.9");
		Assert.True(Find("Hint").activeSelf);
		Line("wait 0.2");
		Assert.False(Find("Hint").activeSelf);
		Line("button ResetObject");
		Host.Step();
		// The reload destroys the old Title, which then compares equal to null, and builds a new
		// one.
		Assert.True(title == null && Find("Title") != null);
		Assert.False(Find("Hint").activeSelf);
	}

	[Fact]
	public void StartScreenLetsTheScreenSleepHasOneEventSystemAndDrawsNoEmptyGraphic()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Start();
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
		Assert.Equal(0, Find("TouchBlocker").GetComponent<EmptyGraphic>().vertexCount);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<EventSystem>());
		Host.Reset();
		// A scene with only the checker must get exactly one EventSystem with its input module
		// forced active.
		Host.Build(() => Scenes.Make<EventSystemChecker>("EventSystemChecker"));
		Assert.True(Assert.Single(UnityEngine.Object.FindObjectsOfType<EventSystem>()).GetComponent<StandaloneInputModule>().forceModuleActive);
	}

	[Fact]
	public void MultiKeyDictionaryAddsAnInnerOnReadAndPrintsLogs()
	{
		var d = new MultiKeyDictionary<int, string, bool>();
		d[1]["a"] = true;
		Assert.True(d.ContainsKey(1, "a"));
		// Checking the pair (2, "a") must not add an inner entry for key 2.
		Assert.False(d.ContainsKey(2, "a") || d.ContainsKey(2));
		Scenes.Make<LockScreen>("LockScreen").prints("printed");
		Assert.Contains("printed", Log.ToString());
	}
}
