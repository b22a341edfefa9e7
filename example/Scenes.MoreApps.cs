// The start screen's more-apps parts: the loader (FileDownloader, LoadFromInternet, LoadLocaly),
// the more-apps button behind the kid lock with the feed's button image, the more-apps window
// (MoreAppsIOS) holding the feed's images (ImagePlacer) and the grown-ups page, and the adverts
// icon (MoreAppsIcon).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void StartMoreApps()
	{
		Transform hud = GameObject.Find("Root/Hud Camera").transform;

		MoreAppsIOS moreApps = Make<MoreAppsIOS>("More Apps", hud, 0, 0, 7);
		moreApps.m_Window = Make("More Apps Window", moreApps.transform);
		Transform window = moreApps.m_Window.transform;
		Box2D(Make("More Apps Background", window), 18, 10);

		ImagePlacer placer = Make<ImagePlacer>("Image Placer", window, -6, 2.5f, -1);
		placer.funForAllPlace = Make("Fun for All", placer.transform, 3, 0).transform;
		placer.otherAppsPlace = Make("Other Apps", placer.transform, 3, -2).transform;

		GrownUpsManager grownUps = Make<GrownUpsManager>("Grown Ups", window, 0, -2.5f, -1);
		grownUps.title = Make<Text>("Grown Ups Title", grownUps.transform, 0, 1.5f);
		grownUps.content = Make<Text>("Grown Ups Content", grownUps.transform, 0, 0.5f);
		grownUps.content2 = Make<Text>("Grown Ups Content2", grownUps.transform, 0, -0.5f);
		grownUps.footer = Make<Text>("Grown Ups Footer", grownUps.transform, 0, -1.5f);
		grownUps.reviewButton = Make<Button>("Review", grownUps.transform, 6, 0);
		Box2D(grownUps.reviewButton.gameObject, 2, 1);
		grownUps.reviewButton.gameObject.SetActive(false);
		grownUps.noInternetMessage = Make<Text>("No Connection", grownUps.transform).gameObject;
		// This message is set as plain English text, not through a localisation key.
		grownUps.noInternetMessage.GetComponent<Text>().text = "No internet connection. Please try again later.";
		grownUps.noInternetMessage.SetActive(false);
		// The window is filled while active and hidden only once all its children exist; the
		// review button and the no-connection message start hidden too.
		moreApps.m_Window.SetActive(false);

		GameObject button = Make("More Apps Button", hud, -7.5f, -2, 10);
		Box2D(button, 1.5f, 1.5f);
		button.AddComponent<Button>();
		MoreAppsButtonIntro intro = button.AddComponent<MoreAppsButtonIntro>();
		// play_button and KidLock must already exist under the HUD camera. If either is missing,
		// hud.Find returns null and the GetComponent call on it fails.
		intro.m_PlayButton = hud.Find("play_button").GetComponent<Button>();
		intro.MoreApps = moreApps;
		intro.kidlock = hud.Find("KidLock").GetComponent<KidLock>();

		// Both loaders share the image placer, the grown-ups manager and the one SpriteRenderer on
		// the more-apps button. Only LoadFromInternet gets the FileDownloader.
		GameObject loader = Make("More Apps Loader");
		FileDownloader downloader = loader.AddComponent<FileDownloader>();
		LoadFromInternet fromInternet = loader.AddComponent<LoadFromInternet>();
		fromInternet.imagePlacer = placer;
		fromInternet.grownUpsStuffManager = grownUps;
		fromInternet.fileDownloader = downloader;
		fromInternet.moreAppsImage = button.AddComponent<SpriteRenderer>();
		LoadLocaly localy = loader.AddComponent<LoadLocaly>();
		localy.imagePlacer = placer;
		localy.grownUpsStuffManager = grownUps;
		localy.moreAppsImage = fromInternet.moreAppsImage;

		MoreAppsIcon icon = Make<MoreAppsIcon>("More Apps Icon", hud, -120, 135, 0);
		// The fully qualified name is the same UI Button type the rest of the file uses.
		icon.m_Button = icon.gameObject.AddComponent<UnityEngine.UI.Button>();
		icon.gameObject.AddComponent<TweenAnchorPosition>().duration = 0.5f;
		icon.m_Sprite = Make<SpriteRenderer>("More Apps Icon Image", icon.transform);
		icon.m_Info = new AppInfo { AppName = "House", OS = "Android" };
		icon.m_MoreAppsWindow = moreApps;
		// A click runs OpenStore and then disables the icon's button, in the order the listeners
		// are added.
		icon.m_Button.onClick.AddListener(icon.OpenStore);
		icon.m_Button.onClick.AddListener(() => icon.EnableButton(false));
	}
}
