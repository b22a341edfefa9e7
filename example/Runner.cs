// The touch screen's stand-in: runs frames at 30 a second on a 1920x1080 screen and turns input
// lines into touches, UI clicks and button presses. Each line says what it did.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

public static class Runner
{
	public const string StartScreen = "StartScreen";
	/// <summary>
	/// The house is built by Scenes.House but registered and loaded under the name
	/// "PreloaderScene".
	/// </summary>
	public const string House = "PreloaderScene";

	/// <summary>Registers the scenes, loads the start screen and runs its first frame.</summary>
	public static void Start()
	{
		Host.Reset();
		Host.SetScreen(1920, 1080, 264);
		Host.FrameTime = 1f / 30f;
		// Both scenes are registered before LoadScene names the start screen.
		Host.RegisterScene(StartScreen, Scenes.StartScreen);
		Host.RegisterScene(House, Scenes.House);
		SceneManager.LoadScene(StartScreen);
		Host.Step();
	}

	public static void Line(string line)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps,
		// so "  tap   960 540 " gives ["tap", "960", "540"].
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines whose first word starts with # produce no output at all.
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		// Only argument, format and index errors are reported, as the trimmed line, a colon and
		// the message: "wait" alone fails on w[1]. Any other exception leaves Line.
		try { Do(w, line); }
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) { Say(line.Trim() + ": " + e.Message); }
	}

	static void Do(string[] w, string line)
	{
		// The words after the command are rejoined with single spaces, so a name such as "Ads
		// Button" survives the split.
		string rest = string.Join(" ", w.Skip(1));
		switch (w[0])
		{
			case "tap":
				// Exactly two words after "tap", the first numeric, are screen pixels ("tap 960
				// 540"); anything else names an object whose collider centre is tapped. "tap 960
				// x" takes the pixel branch and fails in F.
				Vector2 p = w.Length == 3 && IsNumber(w[1]) ? new Vector2(F(w[1]), F(w[2])) : ScreenPoint(rest);
				Say("tap " + p + Under(p));
				Touch(p, p, 0);
				break;
			case "drag":
				// The last two words are always the target. The start is either two numbers (five
				// words) or the name made of the words between: "drag ball 100 200" gives "ball".
				Vector2 from = w.Length == 5 && IsNumber(w[1]) ? new Vector2(F(w[1]), F(w[2])) : ScreenPoint(string.Join(" ", w.Skip(1).Take(w.Length - 3)));
				Vector2 to = new Vector2(F(w[w.Length - 2]), F(w[w.Length - 1]));
				Say("drag " + from + " to " + to + Under(from));
				Touch(from, to, 15);
				break;
			case "wait":
				Say("wait " + w[1] + " s");
				Host.Run(F(w[1]));
				break;
			case "click":
				GameObject go = Find(rest);
				Say("click " + go.name);
				EventSystem.Click(go);
				Host.Step();
				break;
			case "button":
				Say("button " + rest);
				CrossPlatformInputManager.Press(rest);
				Host.Step();
				break;
			case "show":
				Say(Show(Find(rest)));
				break;
			default:
				Say("unknown line: " + line);
				break;
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under every machine locale, and IsNumber
	/// accepts exactly what F parses.
	/// </summary>
	static bool IsNumber(string s) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _); }
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static void Say(string s) { Console.WriteLine("> " + s); }

	/// <summary>A touch that begins at from, moves there in the given frames and ends at to. A tap
	/// (no moves) holds still for a short press's three frames, as a finger does.</summary>
	public static void Touch(Vector2 from, Vector2 to, int moves)
	{
		Input.Feed(new Touch { fingerId = 0, position = from, phase = TouchPhase.Began });
		Host.Step();
		// Runs only for taps, giving three Stationary steps, so a tap takes six Host.Step calls in
		// all.
		for (int i = 0; moves == 0 && i < 3; i++)
		{
			Input.Feed(new Touch { fingerId = 0, position = from, phase = TouchPhase.Stationary });
			Host.Step();
		}
		// Starting at 1 makes the first Moved step leave from and the last land on to: (0,0) to
		// (150,0) in 15 moves gives x 10, 20 … 150. With moves 0 the loop never runs, so nothing
		// divides by zero.
		for (int i = 1; i <= moves; i++)
		{
			Vector2 at = Vector2.Lerp(from, to, (float)i / moves);
			Input.Feed(new Touch { fingerId = 0, position = at, phase = TouchPhase.Moved });
			Host.Step();
		}
		Input.Feed(new Touch { fingerId = 0, position = to, phase = TouchPhase.Ended });
		// The Ended touch is followed by two steps, one more than any other phase gets.
		Host.Step();
		Host.Step();
	}

	/// <summary>Any object by name, also an inactive one.</summary>
	public static GameObject Find(string name)
	{
		// An active object wins over an inactive one of the same name. Among equals, the first in
		// Host.Objects is taken.
		GameObject go = Host.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? Host.Objects.FirstOrDefault(g => g.name == name);
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	/// <summary>The camera that shows this layer: the HUD camera shows layer 10, the main camera
	/// the rest.</summary>
	static Camera CameraFor(int layer)
	{
		// Cameras are tried deepest first, and the first whose culling mask has the layer's bit is
		// used: layer 10 tests bit 1 << 10 = 1024.
		return UnityEngine.Object.FindObjectsOfType<Camera>().OrderByDescending(c => c.depth).First(c => (c.cullingMask & (1 << layer)) != 0);
	}

	/// <summary>The centre of the object's collider, in screen pixels on its camera.</summary>
	public static Vector2 ScreenPoint(string name)
	{
		GameObject go = Find(name);
		// The true argument lets an inactive child's collider count. With no collider, the
		// object's own position is used.
		Collider2D col = go.GetComponentInChildren<Collider2D>(true);
		Vector3 centre = col != null ? col.bounds.center : go.transform.position;
		return CameraFor(go.layer).WorldToScreenPoint(centre);
	}

	static string Under(Vector2 p)
	{
		// Each camera turns the same screen pixel into its own world point and lists the 2D
		// colliders there on the layers it renders. A name hit by two cameras is listed once.
		var names = UnityEngine.Object.FindObjectsOfType<Camera>().OrderByDescending(c => c.depth)
			.SelectMany(c => Physics2D.OverlapPointAll(c.ScreenToWorldPoint(p), c.cullingMask)).Select(c => c.name).Distinct();
		// With nothing under the point, the report is just the position.
		return names.Any() ? " on " + string.Join(", ", names) : "";
	}

	public static string Show(GameObject go)
	{
		string s = go.name + ": position " + go.transform.position + (go.activeInHierarchy ? " active" : " inactive");
		if (go.transform.localScale != Vector3.one) s += " scale " + go.transform.localScale;
		Text text = go.GetComponent<Text>();
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (text != null) s += " text \"" + text.text + "\"";
		if (mesh != null) s += " text \"" + mesh.text + "\"";
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		if (sr != null) s += " colour " + sr.color + " sprite " + (sr.sprite != null ? sr.sprite.name : "none") + (sr.enabled ? "" : " (hidden)");
		ParticleSystem ps = go.GetComponent<ParticleSystem>();
		// Says "on" only when the system is playing and its emission module is enabled.
		if (ps != null) s += " particles " + (ps.isPlaying && ps.emission.enabled ? "on" : "off") + ", " + ps.emitted + " emitted";
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null) s += " sounds played [" + string.Join(", ", audio.played.Select(c => c.name)) + "]" + (audio.isPlaying ? " playing" : "");
		Image image = go.GetComponent<Image>();
		if (image != null) s += " colour " + image.color + " sprite " + (image.sprite != null ? image.sprite.name : "none");
		if (go.transform.parent != null) s += " in " + go.transform.parent.name;
		Dragable drg = go.GetComponent<Dragable>();
		if (drg != null && drg.holder != null) s += " held by " + drg.holder.GetGameObject().name;
		if (drg != null && !drg.active) s += " switched off";
		return s;
	}
}
