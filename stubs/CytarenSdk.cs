// Stand-in for the Cytaren ad SDK (CytarenSdk and sochosdk.AdSdkType): banners, native ads and
// full-screen and rewarded videos. No network, no billing; each call is printed and a rewarded
// video always plays to its end.
using System;
using UnityEngine;
using sochosdk;

namespace sochosdk
{
	public enum AdSdkType { NONE, ERSANSAN }
}

public class CytarenSdk
{
	static CytarenSdk s_Instance;

	public static CytarenSdk Instance { get { return s_Instance ?? (s_Instance = new CytarenSdk()); } }

	/// <summary>The ad network the SDK runs on; the host may set it (ERSANSAN shows no native ads).</summary>
	public AdSdkType CurrentSdkType = AdSdkType.NONE;

	public void LoadBigNativeNormal() { Debug.Log("CytarenSdk: LoadBigNativeNormal"); }
	public void ShowBannerBottom() { Debug.Log("CytarenSdk: ShowBannerBottom"); }
	public void ShowBannerTop() { Debug.Log("CytarenSdk: ShowBannerTop"); }
	public void ShowBigNativeBottom() { Debug.Log("CytarenSdk: ShowBigNativeBottom"); }
	public void ShowCheatBannerBottom() { Debug.Log("CytarenSdk: ShowCheatBannerBottom"); }
	public void ShowCheatBigNativeBottom() { Debug.Log("CytarenSdk: ShowCheatBigNativeBottom"); }

	public static void PlayFullVideoTime() { Debug.Log("CytarenSdk: PlayFullVideoTime"); }
	public static void PlayCheatFullVideo() { Debug.Log("CytarenSdk: PlayCheatFullVideo"); }

	/// <summary>A rewarded video: it plays to its end at once and then calls the callback.</summary>
	public static void PlayVideo(Action callback)
	{
		Debug.Log("CytarenSdk: PlayVideo");
		callback?.Invoke();
	}
}
