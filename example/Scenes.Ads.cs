// The ads' parts: remote config, the two rewarded-video providers and their rotation, the 20-minute
// unlock (AdsController: its lock with the ad button behind the kid lock, online/offline signs,
// timer and animations), the floor locks that each take videos (MyLockControl), the full video
// every 180 s (LimitAD) and the banners. GAME_STORE=amazon makes the Amazon build (no ad buttons).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void StartAds()
	{
		Transform hud = GameObject.Find("Root/Hud Camera").transform;
		Make<InitRemoteConfig>("InitRemoteConfig");
		AdsInitialize ads = Make<AdsInitialize>("AdsInitialize");
		ads.m_Data = new AdsPriorityData();
		ads.m_Data.m_Data.Add(new AdsPriority("IRONSOURCE", 2));
		ads.m_Data.m_Data.Add(new AdsPriority("CROSSPROMO", 1));
		Make<CrossPromoteVideo>("CrossPromoteVideo").m_VideoUrl = "https://moreapps.example/videos/house.mp4";
		Make<LimitAD>("LimitAD");
		Make<MyBannerControl>("Banner");

		AdsController controller = Make<AdsController>("AdsController");
		controller.m_Amazon = Environment.GetEnvironmentVariable("GAME_STORE") == "amazon";
		// The Amazon build's flag, which the more-apps feed and the review link read.
		if (controller.m_Amazon) PlayerPrefs.SetInt("amazon", 1);
		GameObject adsLock = Make("Ads Lock", hud, 5, 2, 10);
		adsLock.AddComponent<SpriteRenderer>();
		controller.m_ObjectsToDeactivate.Add(adsLock);
		// Hiding the floor locks' holder opens every floor; showing it again brings back only the
		// locks that MyLockControl keeps.
		controller.m_ObjectsToDeactivate.Add(hud.Find("Floor Locks").gameObject);
		controller.m_AvailableObjects.Add(Make<SpriteRenderer>("Ads Online", adsLock.transform, 0, 1).gameObject);
		controller.m_UnavailableObjects.Add(Make<SpriteRenderer>("Ads Offline", adsLock.transform, 0, 1).gameObject);
		GameObject adsButton = Make("Ads Button", adsLock.transform);
		Box2D(adsButton, 2.5f, 1);
		adsButton.AddComponent<Button>();
		adsButton.AddComponent<AdsButton>().m_KidLock = hud.Find("KidLock").GetComponent<KidLock>();
		MoveBanner banner = adsButton.AddComponent<MoveBanner>();
		banner.m_Camera = hud.GetComponent<Camera>();
		banner.m_ScreenPoint = new Vector2(0.78f, 0.6f);
		controller.m_AdsButtons.Add(adsButton);
		controller.m_UnlockAllButtons = new[] { banner };
		controller.m_UnlockFloorButtons = new MoveBanner[0];
		controller.m_TimerObject = Make("Ads Timer", hud, 5, 4, 10);
		controller.m_Timer = controller.m_TimerObject.AddComponent<Text>();
		controller.m_TimerObject.SetActive(false);
		controller.m_AnimationObject = AnimationObject("Unlock Animation", hud);
		controller.m_LockAnimationObject = AnimationObject("Lock Animation", hud);

		MyLockControl locks = Make<MyLockControl>("MyLockControl");
		locks.lockFloorObj1 = FloorLock(hud, 1, out locks.watchTimes1, out locks.watchAd1);
		locks.lockFloorObj3 = FloorLock(hud, 3, out locks.watchTimes3, out locks.watchAd3);
		locks.lockFloorObj4 = FloorLock(hud, 4, out locks.watchTimes4, out locks.watchAd4);
	}

	static partial void HouseAds()
	{
		Make<MyBannerControl>("Banner").type = MyBannerControl.e_BannerType.bigBanner;
	}

	/// <summary>An inactive HUD object that plays its one-second clip when shown.</summary>
	static GameObject AnimationObject(string name, Transform hud)
	{
		GameObject go = Make(name, hud, 5, 2, 9);
		go.AddComponent<Animation>().clip = new AnimationClip { name = name, length = 1 };
		go.SetActive(false);
		return go;
	}

	/// <summary>The chooser's lock on a floor button, with its count of videos left and its watch-ad
	/// button in front.</summary>
	static GameObject FloorLock(Transform hud, int floor, out Text count, out Button watchAd)
	{
		GameObject floorLock = GameObject.Find("floor" + floor + "_lock");
		floorLock.AddComponent<SpriteRenderer>();
		count = Make<Text>("Watch Times " + floor, floorLock.transform, 3, 0.5f);
		watchAd = Make<Button>("Watch Ad " + floor, floorLock.transform, 3, 0, -1);
		Box2D(watchAd.gameObject, 1.5f, 1);
		return floorLock;
	}
}
