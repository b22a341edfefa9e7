using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Asks the adverts server for its catalogue when the component starts, sending the version held.
/// A newer one is kept in PlayerPrefs under m_PrefsKey (its version under m_PrefsKey + "Version"),
/// RequestPngs runs, and DownloadedSuccessfull follows when no PNG request is left; an unchanged
/// one goes straight to DownloadedSuccessfull. Stop() ends it without that.
/// </summary>
public abstract class UniversalServerAdverts<T> : MonoBehaviour
{
	protected string m_PrefsKey;
	protected List<PngRequest> m_PngRequests;
	protected JsonRequest<T> m_JsonRequest;

	public UniversalServerAdverts(string prefsKey)
	{
		m_PrefsKey = prefsKey;
	}

	void Start()
	{
		DownloadMainJson(PlayerPrefs.GetString(m_PrefsKey + "Version", "0"));
	}

	protected abstract string GetPersistentPath();
	protected abstract void RequestPngs(T objects);
	protected abstract void DownloadMainJson(string version);
	protected abstract void DownloadedSuccessfull();

	protected void Request(JsonRequest<T> request)
	{
		StartCoroutine(Download(request));
	}

	IEnumerator Download(JsonRequest<T> request)
	{
		WWW www = request.Send();
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("Adverts request failed: " + www.error);
			yield break;
		}
		JsonRequest<T>.Answer answer = JsonUtility.FromJson<JsonRequest<T>.Answer>(www.text);
		if (answer.Version != PlayerPrefs.GetString(m_PrefsKey + "Version", "0"))
		{
			PlayerPrefs.SetString(m_PrefsKey, JsonUtility.ToJson(answer.Data));
			PlayerPrefs.SetString(m_PrefsKey + "Version", answer.Version);
			m_PngRequests = null;
			RequestPngs(answer.Data);
			if (m_PngRequests == null || m_PngRequests.Count > 0)
			{
				yield break;
			}
		}
		DownloadedSuccessfull();
	}

	protected void Stop()
	{
		StopAllCoroutines();
		m_PngRequests = null;
	}

	protected void SaveFile(string path, byte[] bytes, string name)
	{
		Directory.CreateDirectory(path);
		File.WriteAllBytes(path + name, bytes);
	}

	/// <summary>
	/// Null when there is no file at the path.
	/// </summary>
	protected Texture2D LoadPersistentImage(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}
		Texture2D texture = new Texture2D(2, 2);
		texture.LoadImage(File.ReadAllBytes(path));
		return texture;
	}
}
