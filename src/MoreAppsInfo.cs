/*
 * Serializable shape of the More Apps JSON. It holds banner and store URLs, display texts, a
 * base64 icon in IconBinary and an AppList of ClickBanner entries. JsonUtility fills these public
 * fields by name.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MoreAppsInfo
{
    public string ImageUrl;
    public string MainBannerImageUrl;
    public string MainBannerIconUrl;
    public string MainBannerClickUrl;
    public string MainBannerAppName;
    public string MainBannerAppDescription;
    public string MainBannerVideoUrl;
    public string ButtonText;
    public string IconBinary;
    public string FeaturedText;
    public string NewsLetterText;
    public string RateText;
    public string RateUrl;
    public ClickBanner[] AppList;
}
