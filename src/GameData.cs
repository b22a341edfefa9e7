/*
 * Holds platform flags and list URLs in one instance that survives scene loads, and sets the
 * language at startup. Awake swaps in the iOS lite more-apps URL when that flag is set and claims
 * the static instance. It then switches to the device language if supported, with a non-empty
 * testLanguage taking precedence.
 */
using UnityEngine;
using FxLibrary.PluginsBhv;
using SmartLocalization;


public class GameData : MonoBehaviour {

	public string xmlURLMoreAppsIOS = string.Empty;

	public string xmlURLMoreAppsIOS_lite = string.Empty;

	public string iosFullVersionUrl = string.Empty;

	public bool isIosFull;

	public bool isIosLite;

	// MoreApps URL for Google PLAY Market
	public string xmlURLMoreAppsGoogle = string.Empty;
	public bool isAndroidFull = false;
	public bool isAndroidLite = false;
	// MoreApps URL for Amazon APP Market
	public string xmlURLMoreAppsAmazon = string.Empty;


	// MoreApps URL for WP8
	public string xmlURLMoreAppsWP8 = string.Empty;

	// ForGrown-Ups URL
	public string xmlURLForGrownUps = string.Empty;
	public string xmlURLForGrownUpsIosLite = string.Empty;
	public string xmlURLForGrownUpsAndroid = string.Empty;

	public string testLanguage = string.Empty;

    // Singleton instance
    public static GameData instance;

    void Awake ()
	{
        if( isIosLite )
        {
            xmlURLMoreAppsIOS = xmlURLMoreAppsIOS_lite;
        }

        if (instance == null)
        {
            instance = this;
	    }
        else if (instance != this)
        {
            // Destroy takes effect at the end of the frame, so the rest of Awake still runs on a
            // duplicate.
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        // Init language
        LanguageManager lm = LanguageManager.Instance;
        SmartCultureInfo sc = lm.GetDeviceCultureIfSupported();
        if (sc != null)
        {
            lm.ChangeLanguage(sc);
        }
        if (testLanguage.Length > 0)
	    {
	        lm.ChangeLanguage(testLanguage);
	    }
    }

    void Update()
    {
    }

}
