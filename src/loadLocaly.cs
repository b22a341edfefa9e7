using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class LoadLocaly : MonoBehaviour
{

    public ImagePlacer imagePlacer;

    /// <summary>
    /// Read from the saved XML in Begin and passed to the ImagePlacer only when every image loaded.
    /// </summary>
    int howManyFunForAllApps;

    public GrownUpsManager grownUpsStuffManager;
    public Button2 buttonForReturningForGrownUps;
    public Button2 buttonForReturning;

    public SpriteRenderer moreAppsImage;
    bool isShowingMessageNow;

    
    public void Begin(string xmlURL)
    {
        int which = xmlURL.LastIndexOf('/');
        string XMLfileName = xmlURL.Substring(which + 1);

        // Without a saved XML nothing loads and the ImagePlacer is left untouched.
        if (File.Exists(Application.persistentDataPath + "/old/" + XMLfileName))
        {
            XMLParser xmlpareser = new XMLParser();
            xmlpareser.ParseLinks(Application.persistentDataPath + "/old/" + XMLfileName);

            List<string> urls = xmlpareser.images;
            List<string> links = xmlpareser.imageLinks;


            howManyFunForAllApps = xmlpareser.howManyFunForAllApps;


            string moreAppsLink = xmlpareser.moreAppsLink;
            // Reduced to the file name LoadFromInternet saved it under; an empty link stays empty
            // and skips the button step.
            which = moreAppsLink.LastIndexOf('/');
            moreAppsLink = moreAppsLink.Substring(which + 1);


            for (int i = 0; i < urls.Count; i++)
            {
                which = urls[i].LastIndexOf('/');
                // Changes the parser's list in place; a "?name=" entry keeps the marker here, so
                // "x/img?name=cat" becomes "img?name=cat" and only becomes "cat.png" in
                // DownloadItems.
                urls[i] = urls[i].Substring(which + 1);
            }            
            StartCoroutine(DownloadItems(moreAppsLink, urls, links));
        }
    }
    
    public void BeginForGronwUps(string xmlURLForGrownUps)
    {
        int which = xmlURLForGrownUps.LastIndexOf('/');
        string fileName = xmlURLForGrownUps.Substring(which + 1);
        print("fileName  " + fileName);
        // The file name is taken the same way LoadFromInternet does, so both look up the same
        // saved XML.
        if (File.Exists(Application.persistentDataPath + "/oldGrownUps/" + fileName))
        {
            print("fileNameExists  " + fileName);
            XMLParser xmlpareser = new XMLParser();
            xmlpareser.ParseForGrownUps(Application.persistentDataPath + "/oldGrownUps/" + fileName);
            grownUpsStuffManager.grownUpsTitle = xmlpareser.grownUpsTitle;
            grownUpsStuffManager.grownUpsContent = xmlpareser.grownUpsContent;
            grownUpsStuffManager.grownUpsContent2 = xmlpareser.grownUpsContent2;
            grownUpsStuffManager.grownUpsFooter = xmlpareser.grownUpsFooter;
            grownUpsStuffManager.grownUpsIOS = xmlpareser.grownUpsIOS;
            grownUpsStuffManager.grownUpsGoogle = xmlpareser.grownUpsGoogle;
            grownUpsStuffManager.grownUpsAmazon = xmlpareser.grownUpsAmazon;
            grownUpsStuffManager.grownUpsWP8 = xmlpareser.grownUpsWP8;
            grownUpsStuffManager.LoadGrownUps();
        }
        else
        {
            // With no saved copy, GrownUpsManager handles the missing content itself.
            grownUpsStuffManager.NoInternetAndBackup();
        }
        
    }

    void OnMessageCloseForGrownUps()
    {
        // Triggers the grown-ups return button's press action as if it were pressed.
        buttonForReturningForGrownUps.OnPressAction();
    }

    void OnMessageClose()
    {
        buttonForReturning.OnPressAction();
    }

    IEnumerator DownloadItems(string MoreAppsLink, List<string> urls, List<string> links)
    {
        bool error = false;

        //download more apps link;
        if (!MoreAppsLink.Equals(string.Empty))
        {

            WWW tmpWWW = new WWW("file:///" + Application.persistentDataPath + "/old/" + MoreAppsLink);
            yield return tmpWWW;
            if (!string.IsNullOrEmpty(tmpWWW.error))
            {
                error = true;
                print("error loading");
            }
            else
            {
                if (moreAppsImage)
                {
                    Texture2D t = tmpWWW.texture;
                    moreAppsImage.sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
                }
                MoreAppsButtonIntro.needMoreAppsButton = true;
            }
        }


        // Cleared and drawn even when the button image failed: only the catalogue's images count
        // for the Redraw below.
        error = false;
        imagePlacer.CleanDrawPlace();

        for (int i = 0; i < urls.Count; i++)
        {
            // A "?name=" entry was saved under its name plus ".png" and goes to FileDownloader,
            // as LoadFromInternet does.
            int which2 = urls[i].LastIndexOf("?name=");
            if (which2 > -1) urls[i] = urls[i].Substring(which2 + 6) + ".png";
            WWW tmpWWW = new WWW("file:///" + Application.persistentDataPath + "/old/" + urls[i]);
            yield return tmpWWW;
            // A missing file marks failure but loading goes on, so later images still reach the
            // lists even though Redraw is skipped.
            if (!string.IsNullOrEmpty(tmpWWW.error))
            {
                error = true;

    print("error loading" + tmpWWW.url);
                tmpWWW.Dispose();
            }
            else
            {
                // After the earlier reduction no '/' remains, so fileName is the whole entry, for
                // example "cat.png".
                int which = urls[i].LastIndexOf('/');
                string fileName = urls[i].Substring(which + 1);
                Texture2D t = tmpWWW.texture;
                tmpWWW.Dispose();
                // Named images are assigned by key in the FileDownloader and skip ImagePlacer's
                // lists, but links stays indexed by i, so the plain images keep their matching
                // links.
                if (which2 > -1) { GetComponent<FileDownloader>().imageList[fileName] = t; continue; }
                imagePlacer.imageList.Add(t);
                imagePlacer.imageNames.Add(fileName);
                imagePlacer.imageUrls.Add(links[i]);
            }
        }


        // Redraw runs only if every listed image loaded.
        if (!error)
        {

            imagePlacer.howManyFunForAllApps = howManyFunForAllApps;
            imagePlacer.Redraw();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    void ShowMessage()
    {
        if (!isShowingMessageNow)
        {
        }
    }

}
