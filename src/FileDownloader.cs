/*
 * Prepares local folders and decides, first for a more-apps list and then for a for-grown-ups
 * list, whether to fetch each one from the network or load a local copy. Start runs as a
 * coroutine: it chooses URLs from GameData and the platform flags, creates old and new folders
 * under the persistent data path, probes the more-apps URL and hands it to LoadFromInternet or
 * LoadLocaly. Only after that does it repeat the same steps for the grown-ups list. GetHtmlFromUri
 * is a separate blocking fetch of the first 80 characters of a page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine.Networking;
using System.Net;
using UnityEngine.SceneManagement;


public class FileDownloader : MonoBehaviour {
    
    public delegate void AfterDownloadDelegate();

    public Dictionary<string, Texture2D> imageList = new Dictionary<string, Texture2D> ();

    string xmlURLMoreAppsGoogle = "http://www.moreapps.example/moreapps/house_google_update2016_11_22.xml";

        string xmlURLMoreAppsAmazon = "http://www.moreapps.example/moreapps/house_amazon.xml";

	string xmlURLMoreAppsWP8 = "http://www.moreapps.example/moreapps/house_wp8.xml";

	string xmlURLMoreAppsIOS;

	string xmlURLForGrownUps;

        // LoadFromInternet object reference
        LoadFromInternet loadFromInternet;

    // LoadFromLocaly object reference
        LoadLocaly loadLocaly;

	// Use this for initialization
	IEnumerator Start () 
	{
	    xmlURLMoreAppsIOS = GameData.instance.xmlURLMoreAppsIOS;
        if (GameData.instance.isIosLite)
        {
            xmlURLMoreAppsIOS = GameData.instance.xmlURLMoreAppsIOS_lite;
        }
		xmlURLForGrownUps = GameData.instance.xmlURLForGrownUps;
		if (GameData.instance.isIosLite){
			xmlURLForGrownUps = GameData.instance.xmlURLForGrownUpsIosLite;
		}
		// The Android check comes last, so on a build flagged both iOS lite and Android, the
		// Android grown-ups URL wins.
		if (GameData.instance.isAndroidFull || GameData.instance.isAndroidLite) {
            xmlURLForGrownUps = GameData.instance.xmlURLForGrownUpsAndroid;
        }

        string x1 = xmlURLMoreAppsIOS;
        x1 = xmlURLMoreAppsGoogle;
        x1 = xmlURLMoreAppsAmazon;
        x1 = xmlURLMoreAppsWP8;
        if (x1.Equals(string.Empty))
        {
        }

        loadLocaly = GetComponent<LoadLocaly>();
        loadFromInternet = GetComponent<LoadFromInternet>();
        
        /* Check if directories exists: */
        if (!Directory.Exists(Application.persistentDataPath + "/old/"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/old/");
        }
        if (!Directory.Exists(Application.persistentDataPath + "/new/"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/new/");
        }

        // These probes are requests that Start waits for as a coroutine, so the frames go on
        // until each one answers or fails.
        string pageHtml;
        WWW probe;
        // A stored PlayerPrefs value of 1 under "amazon" picks this class's Amazon URL; any other
        // value, or none at all, picks the Google one.
        if (PlayerPrefs.GetInt("amazon", 0) == 1)
        {
                probe = new WWW(xmlURLMoreAppsAmazon);
        } else
        {
                probe = new WWW(xmlURLMoreAppsGoogle);
        }
        yield return probe;
        // A failed request sets error, so the text becomes empty. An empty reply body has the same
        // effect, and both cases go to local loading.
        pageHtml = string.IsNullOrEmpty(probe.error) ? probe.text : string.Empty;
        // Network loading also requires that NextLevelName does not yet mark the more-apps
        // download as done; otherwise the local copy is used.
        if (!pageHtml.Equals(string.Empty) && !NextLevelName.isDownloadedMoreApps)
        {
            if (PlayerPrefs.GetInt("amazon", 0) == 1)
            {
                loadFromInternet.Begin(xmlURLMoreAppsAmazon);
            } else
            {
                loadFromInternet.Begin(xmlURLMoreAppsGoogle);
            }
        }
        else
        {
                if (PlayerPrefs.GetInt("amazon", 0) == 1)
                {
                    loadLocaly.Begin(xmlURLMoreAppsAmazon);
                }
                else
                {
                    loadLocaly.Begin(xmlURLMoreAppsGoogle);
                }
        }

            if (!Directory.Exists(Application.persistentDataPath + "/oldGrownUps/"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/oldGrownUps/");
            }
            if (!Directory.Exists(Application.persistentDataPath + "/newGrownUps/"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/newGrownUps/");
            }

            probe = new WWW(xmlURLForGrownUps);
            yield return probe;
            pageHtml = string.IsNullOrEmpty(probe.error) ? probe.text : string.Empty;
            // The grown-ups list follows the same rule, checked against its own downloaded flag.
            if (!pageHtml.Equals(string.Empty) && !NextLevelName.isDownloadedGrownUps)
            {
                loadFromInternet.BeginForGronwUps(xmlURLForGrownUps);
            }
            else
            {
                loadLocaly.BeginForGronwUps(xmlURLForGrownUps);
            }
	}

    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        // The request runs synchronously, so the calling thread waits for the whole response.
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // Only statuses 200 to 298 count as success. Anything else returns an empty
                // string, as does any exception, including the WebException that HttpWebRequest
                // throws for error statuses.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        // One Read fills at most 80 characters. Unfilled slots stay '\0' and are
                        // still appended, so a successful result is always 80 characters long.
                        reader.Read(cs, 0, cs.Length);
                        foreach (char ch in cs)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return html;
    }
}
