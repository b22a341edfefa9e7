/// <summary>
/// What this session already downloaded: the start screen loads the more-apps feed and the
/// grown-ups page from the server once, and from the cache when it comes back.
/// </summary>
public static class NextLevelName
{
    public static bool isDownloadedMoreApps;
    public static bool isDownloadedGrownUps;
}
