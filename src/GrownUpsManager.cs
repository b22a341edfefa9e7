using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The grown-ups page: title, contents, footer and the review link of this platform's store, from
/// the downloaded or cached page; the no-connection message when there is neither.
/// </summary>
public class GrownUpsManager : MonoBehaviour
{
    public string grownUpsTitle;
    public string grownUpsContent;
    public string grownUpsContent2;
    public string grownUpsFooter;

    public string grownUpsIOS;
    public string grownUpsGoogle;
    public string grownUpsAmazon;
    public string grownUpsWP8;

    public Text title;
    public Text content;
    public Text content2;
    public Text footer;
    public Button reviewButton;
    public GameObject noInternetMessage;

    string reviewUrl;

    void Awake()
    {
        reviewButton.OnRelease += delegate { Application.OpenURL(reviewUrl); };
    }

    public void LoadGrownUps()
    {
        title.text = grownUpsTitle;
        content.text = grownUpsContent;
        content2.text = grownUpsContent2;
        footer.text = grownUpsFooter;

        // Amazon builds are Android builds with the "amazon" flag, as FileDownloader reads it.
        if (GameData.instance.isIosFull || GameData.instance.isIosLite)
            reviewUrl = grownUpsIOS;
        else if (PlayerPrefs.GetInt("amazon", 0) == 1)
            reviewUrl = grownUpsAmazon;
        else if (GameData.instance.isAndroidFull || GameData.instance.isAndroidLite)
            reviewUrl = grownUpsGoogle;
        else
            reviewUrl = grownUpsWP8;
        reviewButton.SetActive(true);
    }

    public void NoInternetAndBackup()
    {
        noInternetMessage.SetActive(true);
    }
}
