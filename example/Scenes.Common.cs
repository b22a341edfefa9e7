// The start screen's common objects: the audio routing, the localised texts, the screen helpers.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void StartCommon()
	{
		// Six sources sit under the AudioPlayer, one for each role field; only the music source is
		// set to loop here.
		AudioPlayer audio = Make<AudioPlayer>("AudioPlayer");
		audio.musicPlayer = Make<AudioSource>("Music", audio.transform);
		audio.musicPlayer.loop = true;
		audio.voicePlayer = Make<AudioSource>("Voice", audio.transform);
		audio.sfxLoopingPlayer = Make<AudioSource>("SfxLoop", audio.transform);
		audio.sfxLoopingPlayer2 = Make<AudioSource>("SfxLoop2", audio.transform);
		audio.sfxPlayer = Make<AudioSource>("Sfx", audio.transform);
		audio.sfxPlayer2 = Make<AudioSource>("Sfx2", audio.transform);

		// The HUD camera is found by path, and its Camera is handed to both Align components
		// below.
		Transform hud = GameObject.Find("Root/Hud Camera").transform;
		Camera hudCamera = hud.GetComponent<Camera>();
		GameObject title = Make("Title", hud, 0, 3, 10);
		title.AddComponent<TextMesh>();
		// Title and Hint pair a TextMesh with LocalizedText and a key, while PlayLabel pairs a UI
		// Text with the separate LocalisedText component and a textId.
		LocalizedText titleText = title.AddComponent<LocalizedText>();
		titleText.m_TextKey = "Title";
		titleText.m_UseBold = true;
		Align titleAlign = title.AddComponent<Align>();
		titleAlign.alignment = Align.Alignment.Top_Left;
		titleAlign.padding_x = 1;
		titleAlign.padding_y = 0.5f;
		// Only the title is padded from its Top_Left corner; the hint is centred with no padding
		// set.
		titleAlign.m_Resize = true;
		titleAlign.hudCamera = hudCamera;

		GameObject hint = Make("Hint", hud, 0, -2, 10);
		hint.AddComponent<TextMesh>();
		hint.AddComponent<LocalizedText>().m_TextKey = "Hint";
		Align hintAlign = hint.AddComponent<Align>();
		hintAlign.alignment = Align.Alignment.Center;
		hintAlign.m_Resize = true;
		hintAlign.hudCamera = hudCamera;
		hint.AddComponent<Closethis>();

		Transform canvas = Make("Canvas", hud).transform;
		GameObject play = Make("PlayLabel", canvas);
		play.AddComponent<Text>();
		LocalisedText playText = play.AddComponent<LocalisedText>();
		playText.textId = "Play";
		playText.bold = true;
		Text lockHint = Make<Text>("LockHint", canvas);
		lockHint.fontSize = 40;
		// LockHint's Text gets both a number-replacing localiser with m_NewNumber 10 and a
		// FontResizer pointed at that same Text.
		LocalizedTextReplaceNumber lockText = lockHint.gameObject.AddComponent<LocalizedTextReplaceNumber>();
		lockText.m_TextKey = "LockHint";
		lockText.m_NewNumber = 10;
		lockHint.gameObject.AddComponent<FontResizer>().thisText = lockHint;
		Make<EmptyGraphic>("TouchBlocker", canvas);

		Make<EventSystemChecker>("EventSystemChecker");
		Make<LockScreen>("LockScreen");
		GameObject reset = Make("ForcedReset");
		// The GUITexture is added first, so it is already on the object when ForcedReset is added.
		reset.AddComponent<GUITexture>();
		reset.AddComponent<ForcedReset>();
	}
}
