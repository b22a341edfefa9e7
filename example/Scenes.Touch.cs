// The start screen's touch parts: the "Touch" layer (a project setting), the EventSystem, a HUD
// Touchable, the lite banner behind the kid lock with a UI click forwarded to its button, and
// MultiTouch with a toy, a block and a UI-tagged Touch2 on the Touch layer.
using UnityEngine;
using UnityEngine.EventSystems;

public static partial class Scenes
{
	static partial void StartTouch()
	{
		LayerMask.Names["Touch"] = 8;
		GameObject events = Make("EventSystem");
		events.AddComponent<EventSystem>();
		events.AddComponent<StandaloneInputModule>();

		Transform hud = GameObject.Find("Root/Hud Camera").transform;
		Box2D(Make<Touchable>("Touchable", hud, -7.5f, 4, 10).gameObject, 1.5f, 1.5f);

		GameObject banner = Make("Lite Banner", hud, 6, -4.3f, 10);
		Box2D(banner, 5, 1);
		Button2 bannerButton = banner.AddComponent<Button2>();
		banner.AddComponent<LiteBanner>().kidlock = MakeKidLock(hud);
		Make<ManualEventSystem>("Lite Banner Click", banner.transform).button = bannerButton;

		Make<MultiTouch>("MultiTouch");
		TouchObject("Toy", -7.5f, true, "Untagged");
		TouchObject("Block", -6, false, "Untagged");
		TouchObject("Touch Button", -4.5f, false, "UI");
	}

	/// <summary>The kid lock's window on the HUD, closed until something opens it: a background
	/// that takes the touches under it, the task, three answers and a close button.</summary>
	public static KidLock MakeKidLock(Transform hud)
	{
		GameObject window = Make("KidLock", hud, 0, 0, 8);
		Box2D(Make("KidLock Background", window.transform), 18, 10);
		KidLock kidLock = window.AddComponent<KidLock>();
		kidLock.task = Make<TextMesh>("KidLock Task", window.transform, 0, 2.5f, -1);
		kidLock.answers = new Button[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject answer = Make("KidLock Answer " + (i + 1), window.transform, (i - 1) * 3, 0, -1);
			Box2D(answer, 2, 1.5f);
			answer.AddComponent<TextMesh>();
			kidLock.answers[i] = answer.AddComponent<Button>();
		}
		kidLock.closeButton = Make<Button>("KidLock Close", window.transform, 7.5f, 4, -1);
		Box2D(kidLock.closeButton.gameObject, 1, 1);
		window.SetActive(false);
		return kidLock;
	}

	static void TouchObject(string name, float x, bool isToy, string tag)
	{
		GameObject go = Make(name, null, x, -4);
		go.layer = LayerMask.NameToLayer("Touch");
		go.tag = tag;
		Box2D(go, 1, 1);
		go.AddComponent<Touch2>().isToy = isToy;
	}
}
