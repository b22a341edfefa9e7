/*
 * On Start, asks CytarenSdk for the ad placement chosen in the Inspector. With isLoadBanner set,
 * it calls LoadBigNativeNormal and returns. Otherwise it shows a small banner at the bottom or
 * top, or a big native ad at the bottom.
 */
using UnityEngine;

public class MyBannerControl : MonoBehaviour {
	public enum e_BannerPos { bottom , top }
	public enum e_BannerType { smallBanner, bigBanner }
	public bool isLoadBanner = false;
	public e_BannerPos pos = e_BannerPos.bottom;
	public e_BannerType type = e_BannerType.smallBanner;
    // Use this for initialization
    void Start () {
		if(isLoadBanner)
        {
			CytarenSdk.Instance.LoadBigNativeNormal();
			return;
        }
		switch (type)
        {
			case e_BannerType.smallBanner:
				switch (pos)
				{
					case e_BannerPos.bottom:
						CytarenSdk.Instance.ShowBannerBottom();
						break;
					case e_BannerPos.top:
						CytarenSdk.Instance.ShowBannerTop();
						break;
					default:
						break;
				}
				break;
			case e_BannerType.bigBanner:			
				// pos is ignored for big banners.
				CytarenSdk.Instance.ShowBigNativeBottom();
				break;
			default:
				break;
		}
    }

}
