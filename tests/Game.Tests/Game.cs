// The game as a test sees it: started fresh through the example's scene builders, with
// PlayerPrefs in a new temp folder.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class Game : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();
	readonly TextWriter m_Out = Console.Out;

	protected Game()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Console.SetOut(Log);
		// A new app run: the once-a-session flags start unset.
		typeof(Closethis).GetField("isShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		NextLevelName.isDownloadedMoreApps = NextLevelName.isDownloadedGrownUps = false;
	}

	/// <summary>Starts the program as the example does: the start screen and its first frame.</summary>
	protected void Start() { Runner.Start(); }

	/// <summary>The house on the floor and x the start screen stores.</summary>
	protected void House(int floor, float x = 0f)
	{
		ApplicationModel.nextFloor = floor;
		ApplicationModel.floorX = x;
		Start();
		SceneManager.LoadScene(Runner.House);
		Host.Step();
	}

	protected void Line(string line) { Runner.Line(line); }

	protected static GameObject Find(string name) { return Runner.Find(name); }

	/// <summary>The answer button a person picks after reading the task "a + b = ?", or a wrong one.</summary>
	protected static string Answer(bool right)
	{
		string[] w = Find("KidLock Task").GetComponent<TextMesh>().text.Split(' ');
		string sum = (int.Parse(w[0]) + int.Parse(w[2])).ToString();
		return Host.Objects.First(g => g.name.StartsWith("KidLock Answer") && (g.GetComponent<TextMesh>().text == sum) == right).name;
	}

	public void Dispose()
	{
		Console.SetOut(m_Out);
		Host.Reset();
	}
}
