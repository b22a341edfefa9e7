// The start screen: StartScene with its intro and start clips, play and close, the floor chooser,
// the next-day gift, the locks, the overlay and the notification banner.
using UnityEngine;

public static partial class Scenes
{
	static partial void StartMain()
	{
		// This screen's HUD camera sits at x 0: the world x where a floor button is pressed
		// (-2.4..2.4) is the floorX the house reads. The house keeps it at x 100, off its rooms.
		Transform hud = GameObject.Find("Root/Hud Camera").transform;
		hud.localPosition = new Vector3(0, 0, -10);

		StartScene start = Make<StartScene>("StartScene");
		start.animationC = start.gameObject.AddComponent<Animation>();
		start.intro_clip = new AnimationClip { name = "intro", length = 2f };
		start.start_clip = new AnimationClip { name = "start", length = 1f, wrapMode = WrapMode.ClampForever };
		start.animationC.AddClip(start.intro_clip, start.intro_clip.name);
		start.animationC.AddClip(start.start_clip, start.start_clip.name);
		start.animationC.clip = start.intro_clip;

		start.playButton = HudButton("play_button", hud, 6, -1.5f, 3, 1.5f);
		start.closeButton = HudButton("close_button", hud, -5.5f, 4, 1.2f, 1.2f);
		start.floor1 = HudButton("floor1", hud, 0, -3, 4.8f, 1.4f);
		start.floor2 = HudButton("floor2", hud, 0, -1.5f, 4.8f, 1.4f);
		start.floor3 = HudButton("floor3", hud, 0, 0, 4.8f, 1.4f);
		start.floor4 = HudButton("floor4", hud, 0, 1.5f, 4.8f, 1.4f);
		Transform locks = Make("Floor Locks", hud, 0, 0, 10).transform;
		start.m_Locks = new GameObject[] { Lock(start.floor1, locks), Lock(start.floor3, locks), Lock(start.floor4, locks) };

		start.NextDay_Gift = HudButton("nextday_gift_button", hud, 7.5f, 4, 1.5f, 1.5f);
		NextDay_Gift_Manager gift = Make<NextDay_Gift_Manager>("NextDay_Gift_Manager");
		gift.GiftWindow = Make("nextday_gift_window", hud, 0, 0, 9);
		gift.GetButton = HudButton("get_button", gift.GiftWindow.transform, 0, -1, 3, 1.2f, 0);
		gift.CloseButton = HudButton("gift_close_button", gift.GiftWindow.transform, 3, 2, 1, 1, 0);
		gift.GiftWindow.SetActive(false);
		start._NextDay_Gift_Manager = gift;

		start.tydyUpButtonparticles = Make<ParticleSystem>("particles");
		start.ovelay = Make("overlay", hud, 0, 0, 5);
		start.ovelay.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "white" };

		start.m_Notifications = Make<CustomPushNotificationOpen>("Notifications");
		start.m_Notifications.m_Banner = Make("notification_banner", hud, 0, 4.2f, 9);
	}

	/// <summary>A HUD button with its collider, under parent (z 10 puts it at world z 0 under the
	/// HUD camera).</summary>
	static Button HudButton(string name, Transform parent, float x, float y, float width, float height, float z = 10)
	{
		GameObject go = Make(name, parent, x, y, z);
		Box2D(go, width, height);
		return go.AddComponent<Button>();
	}

	/// <summary>A floor's lock under the locks' holder, in front of its floor button: while it
	/// shows, its collider takes the button's touches. Shrunk to nothing until the chooser opens.</summary>
	static GameObject Lock(Button floor, Transform holder)
	{
		GameObject go = Make(floor.name + "_lock", holder, 0, floor.transform.localPosition.y, -0.5f);
		Box2D(go, 7, 2);
		go.transform.localScale = Vector3.zero;
		go.AddComponent<TweenScale>().duration = 0.5f;
		return go;
	}
}
