/*
 * Keeps More Apps cache state in PlayerPrefs. The version string defaults to "0" when never set,
 * and the saved JSON reads back as an empty string when its key is absent. SaveFile writes bytes
 * to disk and creates the folder first.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Events;

public class MoreApps : MonoBehaviour
{
	public Button m_Button;
	public UnityEngine.UI.Image m_Sprite;
	public AppInfo m_Info;

	protected virtual void SaveFile(string path, byte[] bytes, string name)
	{
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}
		// Path and name are joined by plain concatenation, so path must end with a separator.
		File.WriteAllBytes(path + name, bytes);
	}

	protected string GetCachedVersion()
	{
		return PlayerPrefs.GetString("MoreAppsVersion", "0");
	}

	protected void SetCachedVersion(string version)
	{
		PlayerPrefs.SetString("MoreAppsVersion", version);
	}

	protected void SaveJSON(string value)
	{
		PlayerPrefs.SetString("MoreAppsInfo", value);
	}

	protected string GetJSON()
	{
		if (PlayerPrefs.HasKey("MoreAppsInfo"))
		{
			return PlayerPrefs.GetString("MoreAppsInfo");
		}
		else
			return string.Empty;
	}
}
