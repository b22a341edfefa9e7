/// <summary>
/// One entry of the adverts catalogue's app list (MoreAppsInfo.AppList).
/// </summary>
[System.Serializable]
public class ClickBanner
{
}
