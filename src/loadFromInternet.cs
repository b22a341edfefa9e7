/*
 * Downloads remote content into Application.persistentDataPath in two separate flows. Begin
 * fetches the more-apps XML into "new" and parses it. It then downloads the button image and each
 * listed image, passing their textures to ImagePlacer or FileDownloader. On success it moves "new"
 * over "old" and redraws. BeginForGronwUps fetches the grown-ups XML into "newGrownUps", copies
 * the parsed values into GrownUpsManager and moves the files over "oldGrownUps". On an error or a
 * 10-second timeout, a flow deletes its new folder and hands over to LoadLocaly, which rebuilds
 * from the old copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class LoadFromInternet : MonoBehaviour
{


    public ImagePlacer imagePlacer;

    public SpriteRenderer moreAppsImage;

    public GrownUpsManager grownUpsStuffManager;

    public FileDownloader fileDownloader;

    /// <summary>
    /// Read from the XML in ParseXML and held until AfterImageDownload passes it to the
    /// ImagePlacer.
    /// </summary>
    int howManyFunForAllApps;

    /// <summary>
    /// xmlURL is kept for the LoadLocaly fallback; XMLfileName is the text after the last '/', so a
    /// URL ending in "/list.xml" gives "list.xml".
    /// </summary>
    string xmlURL;
    string XMLfileName;

    string xmlURLForGrownUps;
    string XMLfileNameForGrownUps;

    bool isShowingLoaderNow;

    public void Begin(string xmlURL)
    {
        this.xmlURL = xmlURL;
        // With no '/' LastIndexOf gives -1, and Substring(0) keeps the whole URL as the file name.
        int which = xmlURL.LastIndexOf('/');
        XMLfileName = xmlURL.Substring(which + 1);

        // show message that downloading new content
        StartLoadingMoreApps();
        // delete previous downloaded information

        DeleteDownloadedFiles("new");

        // The first pass downloads only the XML: an empty button link skips the button step, and
        // needToSaveToFile false means links, passed as null, is never indexed.
        List<string> urls = new List<string>();
        urls.Add(xmlURL);

        StartCoroutine(DownloadItems(string.Empty, urls, null,AfterXMLDownload, false));
    }

    public void BeginForGronwUps(string xmlURLForGrownUps)
    {

        this.xmlURLForGrownUps = xmlURLForGrownUps;
        int which = xmlURLForGrownUps.LastIndexOf('/');
        XMLfileNameForGrownUps = xmlURLForGrownUps.Substring(which + 1);

        // show message that downloading new content
        StartLoadingGrownUps();
        // delete previous downloaded information

        DeleteDownloadedFiles("newGrownUps");

        List<string> urls = new List<string>();
        urls.Add(xmlURLForGrownUps);

        // AfterXMLDownloadForGrownUps runs only if the download succeeded; failure goes to the
        // LoadLocaly fallback inside the coroutine.
        StartCoroutine(DownloadItemsForGrownUps(urls, AfterXMLDownloadForGrownUps));
    }

    IEnumerator DownloadItemsForGrownUps(List<string> urls, FileDownloader.AfterDownloadDelegate theDelegate)
    {
        bool error = false;

        for (int i = 0; i < urls.Count; i++)
        {
            WWW tmpWWW = new WWW(urls[i]);

            float timer = 0f;
            float timeOut = 10f;

            // Polls once per frame, adding scaled frame time, so the 10-second limit applies to
            // each file separately and in game time.
            while (!tmpWWW.isDone)
            {
                if (timer > timeOut)
                {

                    error = true;
                    break;
                }
                timer += Time.deltaTime;
                yield return null;
            }


            // A timeout abandons this request and skips every remaining URL.
            if (error)
            {
                tmpWWW.Dispose();
                break;
            }
            int which = urls[i].LastIndexOf('/');
            string fileName = urls[i].Substring(which + 1);



            // An HTTP error marks the flow failed but the loop still goes on to the next URL;
            // nothing is saved for the failed one.
            if (!string.IsNullOrEmpty(tmpWWW.error))
            {
                error = true;
                print("error downloading DownloadItemsForGrownUps  " + urls[i] + "<<");
                print(">>" + tmpWWW.error);
            }
            else
                SaveFile(Application.persistentDataPath + "/newGrownUps/" + fileName, tmpWWW.bytes);
            tmpWWW.Dispose();



        }

        // The callback runs only if every file was saved.
        if (!error)
        {
            theDelegate.Invoke();
        }
        else
        {
            DeleteDownloadedFiles("newGrownUps");
            EndLoadingGwownUps();
            // The fallback expects LoadLocaly to sit on the same GameObject as the FileDownloader
            // component.
            GetComponent<FileDownloader>().GetComponent<LoadLocaly>().BeginForGronwUps(xmlURLForGrownUps);
        }
    }

    /// <summary>
    /// Overwrites any existing file; the target folder must already exist, otherwise
    /// File.WriteAllBytes throws.
    /// </summary>
    void SaveFile(string path, byte[] bytes)
    {


        File.WriteAllBytes(path, bytes);
    }


    /// <summary>
    /// Used twice: first with an empty button link and only the XML URL, then from ParseXML with
    /// the button link, image URLs and matching links and needToSaveToFile true, so the textures
    /// are collected.
    /// </summary>
    IEnumerator DownloadItems(string moreAppsButtonLink, List<string> urls,List<string> links, FileDownloader.AfterDownloadDelegate theDelegate,bool needToSaveToFile)
    {
        bool error = false;


        //download more apps link;
        if (!moreAppsButtonLink.Equals(string.Empty))
        {
            WWW tmpWWW = new WWW(moreAppsButtonLink);
            float timer = 0f;
            float timeOut = 10f;

            while (!tmpWWW.isDone)
            {
                if (timer > timeOut)
                {
                    print("time out error 1");
                    error = true;
                    break;
                }
                timer += Time.deltaTime;
                yield return null;
            }
            // The saved file name is the text after the last '/' of the button link.
            int which = moreAppsButtonLink.LastIndexOf('/');
            string fileName = moreAppsButtonLink.Substring(which + 1);


            // After a timeout the error string may still be empty, but error is already true, so
            // the else-if keeps a partial download from being saved.
            if (!string.IsNullOrEmpty(tmpWWW.error))
            {
                error = true;
                print("ERROR DOWNLOADING MORE APPS LINK");
                print(">>>" + tmpWWW.error);
            }
            else if (!error)
            {
                SaveFile(Application.persistentDataPath + "/new/" + fileName, tmpWWW.bytes);
                if (moreAppsImage)
                {
                    Texture2D t = tmpWWW.texture;
                    moreAppsImage.sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
                }

                // Set only when the button image downloaded.
                MoreAppsButtonIntro.needMoreAppsButton = true;
            }
            tmpWWW.Dispose();



        }


        // An earlier button failure leaves error true, so the first image request is checked at
        // the break below and the loop ends there.
        for (int i = 0; i < urls.Count; i++)
        {
            WWW tmpWWW = new WWW(urls[i]);

            float timer = 0f;
            float timeOut = 10f;

            while (!tmpWWW.isDone)
            {
                if (timer > timeOut)
                {
                    print("timeout error");
                    error = true;
                    break;
                }
                timer += Time.deltaTime;
                yield return null;
            }


            if (error)
            {
                tmpWWW.Dispose();
                break;
            }

            int which = urls[i].LastIndexOf('/');
            string fileName = urls[i].Substring(which + 1);


            // A "?name=" URL is saved under the text after that marker plus ".png", so a URL
            // ending in "?name=cat" becomes "cat.png"; other URLs keep their last path segment.
            int which2 = urls[i].LastIndexOf("?name=");
            if (which2 > -1)
            {

                fileName = urls[i].Substring(which2 + 6) + ".png";
            }

            if (!string.IsNullOrEmpty(tmpWWW.error))
            {
                error = true;
            }
            else
            {
                SaveFile(Application.persistentDataPath + "/new/" + fileName, tmpWWW.bytes);
                // Only the image pass collects textures; the XML pass just saves to disk.
                if (needToSaveToFile)
                {
                    Texture2D t = tmpWWW.texture;
                    // Plain images go into ImagePlacer's three lists at the same position, with
                    // links[i] paired to urls[i], so links must have at least as many entries as
                    // urls; named images go to the FileDownloader by file name.
                    if (which2 == -1)
                    {
                        imagePlacer.imageList.Add(t);
                        imagePlacer.imageNames.Add(fileName);
                        imagePlacer.imageUrls.Add(links[i]);
                    }
                    else
                    {
                        fileDownloader.imageList.Add(fileName, t);
                    }
                }

            }
            tmpWWW.Dispose();


        }

        if (!error)
            theDelegate.Invoke();
        else
        {
            // Rolls back by emptying "new", so "old" keeps the last complete set that LoadLocaly
            // rebuilds from.
            DeleteDownloadedFiles("new");
            EndLoadingMoreApps();
            GetComponent<FileDownloader>().GetComponent<LoadLocaly>().Begin(xmlURL);
        }
    }

    void AfterXMLDownloadForGrownUps()
    {
        ParseXMLForGrownUps();
    }
    void AfterXMLDownload()
    {
        ParseXML();
    }


    void ParseXMLForGrownUps()
    {
        XMLParser xmlpareser = new XMLParser();
        
        // Reads the XML file saved by DownloadItemsForGrownUps, so this must run after that save.
        xmlpareser.ParseForGrownUps(Application.persistentDataPath + "/newGrownUps/" + XMLfileNameForGrownUps);


        grownUpsStuffManager.grownUpsTitle = xmlpareser.grownUpsTitle;
        grownUpsStuffManager.grownUpsContent = xmlpareser.grownUpsContent;
        grownUpsStuffManager.grownUpsContent2 = xmlpareser.grownUpsContent2;
        grownUpsStuffManager.grownUpsFooter = xmlpareser.grownUpsFooter;
        grownUpsStuffManager.grownUpsIOS = xmlpareser.grownUpsIOS;
        grownUpsStuffManager.grownUpsGoogle = xmlpareser.grownUpsGoogle;
        grownUpsStuffManager.grownUpsAmazon = xmlpareser.grownUpsAmazon;
        grownUpsStuffManager.grownUpsWP8 = xmlpareser.grownUpsWP8;
        grownUpsStuffManager.LoadGrownUps();

        // The old folder is cleared first because FileInfo.MoveTo throws when the target file
        // exists; this runs only after a successful parse, so a failed download never replaces the
        // saved copy.
        DeleteOldFiles("oldGrownUps");
        CopyFiles("newGrownUps", "oldGrownUps");
        NextLevelName.isDownloadedGrownUps = true;
        EndLoadingGwownUps();
    }
    void ParseXML()
    {

        XMLParser xmlpareser = new XMLParser();
        xmlpareser.ParseLinks(Application.persistentDataPath + "/new/" + XMLfileName);
        // With no button link nothing else is downloaded and the success steps are skipped, so the
        // XML stays in "new" and "old" is left as it was.
        if (!xmlpareser.moreAppsLink.Equals(string.Empty))
        {
            List<string> urls = xmlpareser.images;
            List<string> links = xmlpareser.imageLinks;

            howManyFunForAllApps = xmlpareser.howManyFunForAllApps;

            string moreAppsLink = xmlpareser.moreAppsLink;

            // Clears the ImagePlacer before the image pass so the new textures are not added after
            // the ones already shown.
            imagePlacer.CleanDrawPlace();
            StartCoroutine(DownloadItems(moreAppsLink, urls, links,AfterImageDownload,true));
        }
        else
        {
            print("NO MOREAPPS LINK");
        }
    }



    /// <summary>
    /// Reached only when the button image and all listed images succeeded; the files then move from
    /// "new" to "old" before the redraw.
    /// </summary>
    void AfterImageDownload()
    {
        DeleteOldFiles("old");
        CopyFiles("new", "old");
        NextLevelName.isDownloadedMoreApps = true;
        EndLoadingMoreApps();
        imagePlacer.howManyFunForAllApps = howManyFunForAllApps;
        imagePlacer.Redraw();
    }


    /// <summary>
    /// Deletes only the files at the folder's top level; DirectoryInfo.GetFiles throws if the
    /// folder does not exist.
    /// </summary>
    void DeleteOldFiles(string folderName)
    {

        DirectoryInfo di = new DirectoryInfo(Application.persistentDataPath + "/" + folderName + "/");
        FileInfo[] filesToCopy = di.GetFiles();

        foreach (FileInfo fileToCopy in filesToCopy)
        {
            fileToCopy.Delete();
        }
    }
    /// <summary>
    /// Moves the files rather than copying them, so the source folder ends up empty; a file name
    /// that already exists in the target makes MoveTo throw.
    /// </summary>
    void CopyFiles(string newFolderName, string oldFolderName)
    {

        DirectoryInfo di = new DirectoryInfo(Application.persistentDataPath + "/" + newFolderName + "/");
        FileInfo[] filesToCopy = di.GetFiles();

        foreach (FileInfo fileToCopy in filesToCopy)
        {
            fileToCopy.MoveTo(Application.persistentDataPath + "/" + oldFolderName + "/" + fileToCopy.Name);
        }

    }
    void DeleteDownloadedFiles(string folderName)
    {
        DirectoryInfo di = new DirectoryInfo(Application.persistentDataPath + "/" + folderName + "/");
        FileInfo[] filesToCopy = di.GetFiles();

        foreach (FileInfo fileToCopy in filesToCopy)
        {
            fileToCopy.Delete();
        }
    }

    void StartLoadingMoreApps()
    {
    }
    void StartLoadingGrownUps()
    {

    }
    void EndLoadingGwownUps()
    {
    }
    void EndLoadingMoreApps()
    {
    }

    void ShowLoading()
    {
        if (!isShowingLoaderNow)
        {
            isShowingLoaderNow = true;
        }
    }

    void HideLoading()
    {
        if (isShowingLoaderNow)
        {
            isShowingLoaderNow = false;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
