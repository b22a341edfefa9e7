// The scenes, made in code as a scene file would hold them: each area of the game adds its
// objects in its own part (Scenes.*.cs). Art and sound are blank placeholders.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The start screen, loaded first.</summary>
	public static void StartScreen()
	{
		Root(5);
		Data();
		StartCommon();
		StartTouch();
		StartMain();
		StartAds();
		StartMoreApps();
	}

	/// <summary>"PreloaderScene", the house.</summary>
	public static void House()
	{
		Root(5);
		HouseMain();
		HouseRooms();
		HouseAds();
	}

	static partial void StartCommon();
	static partial void StartTouch();
	static partial void StartMain();
	static partial void StartAds();
	static partial void StartMoreApps();
	static partial void HouseMain();
	static partial void HouseRooms();
	static partial void HouseAds();

	/// <summary>GameData, kept across scenes, with its URLs and flags as the inspector sets them
	/// for the Android full build.</summary>
	static void Data()
	{
		if (GameData.instance != null) return;
		GameData data = Make<GameData>("GameData");
		data.xmlURLMoreAppsGoogle = "http://www.moreapps.example/moreapps/house_google.xml";
		data.xmlURLMoreAppsAmazon = "http://www.moreapps.example/moreapps/house_amazon.xml";
		data.xmlURLMoreAppsIOS = "http://www.moreapps.example/moreapps/house_ios.xml";
		data.xmlURLMoreAppsIOS_lite = "http://www.moreapps.example/moreapps/house_ios_lite.xml";
		data.xmlURLForGrownUps = "http://www.moreapps.example/moreapps/grownups.xml";
		data.xmlURLForGrownUpsIosLite = "http://www.moreapps.example/moreapps/grownups_ios_lite.xml";
		data.xmlURLForGrownUpsAndroid = "http://www.moreapps.example/moreapps/grownups_android.xml";
		data.iosFullVersionUrl = "https://apps.example/house-full";
		data.isAndroidFull = true;
	}

	/// <summary>A new object under parent (or at the root), at a local position.</summary>
	public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
			go.layer = parent.gameObject.layer;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A component added to a new object under parent.</summary>
	public static T Make<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Make(name, parent, x, y, z).AddComponent<T>();
	}

	/// <summary>A box collider of the given size on the object.</summary>
	public static BoxCollider2D Box2D(GameObject go, float width, float height)
	{
		BoxCollider2D col = go.AddComponent<BoxCollider2D>();
		col.size = new Vector2(width, height);
		return col;
	}

	/// <summary>Root with the two cameras: "Main Camera" (tagged MainCamera, all layers but the
	/// HUD's) and "Hud Camera" (layer 10 only, with the TouchManager).</summary>
	public static Transform Root(float orthographicSize)
	{
		Transform root = Make("Root").transform;
		Camera main = Make<Camera>("Main Camera", root, 0, 0, -10);
		main.tag = "MainCamera";
		main.orthographicSize = orthographicSize;
		main.cullingMask = ~(1 << 10);
		GameObject hud = Make("Hud Camera", root, 100, 0, -10);
		hud.layer = 10;
		Camera hudCamera = hud.AddComponent<Camera>();
		hudCamera.orthographicSize = 5;
		hudCamera.cullingMask = 1 << 10;
		hudCamera.depth = 1;
		hud.AddComponent<TouchManager>().cameraInstance = hudCamera;
		return root;
	}
}
