/*
 * Drives the More Apps icon through the UniversalServerAdverts download cycle. Awake waits for
 * remote config and then calls Init. DownloadMainJson posts m_Info as JSON together with a
 * version. RequestPngs decodes the base64 icon and saves it under the persistent path. After a
 * successful download, LoadFromPersistentIfPossible reads the cached JSON and Icon.png back and
 * shows the icon. EnableButton slides the button in or out with a tween.
 */
using UnityEngine;

public class MoreAppsIcon : UniversalServerAdverts<MoreAppsInfo>
{
	private MoreAppsInfo m_MoreAppsInfo;

	public UnityEngine.UI.Button m_Button;
	public SpriteRenderer m_Sprite;
	public AppInfo m_Info;

	public MoreAppsIOS m_MoreAppsWindow;


	protected string m_DataUrl = @"https://moreapps.example/MoreAppsHouse";

	public MoreAppsIcon() : base("MoreAppsIconInfo")
	{
	}

	void Awake()
	{
		// Init runs now if the remote config is already fetched; otherwise it runs later through
		// the m_OnDataFetched event.
		if (InitRemoteConfig.m_DataFetched)
			Init(false);
		else
			InitRemoteConfig.m_OnDataFetched += Init;
	}

	protected string GetCachedVersion()
	{
		return PlayerPrefs.GetString("MoreAppsIconInfoVersion", "0");
	}

	protected void SetCachedVersion(string version)
	{
		PlayerPrefs.SetString("MoreAppsIconInfoVersion", version);
		PlayerPrefs.Save();
	}

    protected override string GetPersistentPath()
    {
        return Application.persistentDataPath + "/MoreAppsIconInfo/";
    }

	/// <summary>
	/// Does nothing here, so Awake has no visible effect unless a subclass overrides this.
	/// </summary>
	protected virtual void Init(bool newRemoteConfigValues)
	{

	}

	protected override void RequestPngs(MoreAppsInfo objects)
	{
		// A null or empty IconBinary stops the cycle instead of requesting images. With data
		// present, the PNG request list is replaced by an empty one and the icon is written to
		// disk directly.
		if (objects.IconBinary != null && objects.IconBinary != string.Empty)
		{
			m_PngRequests = new System.Collections.Generic.List<PngRequest>();

			byte[] iconBytes = System.Convert.FromBase64String(objects.IconBinary);
			SaveFile(GetPersistentPath(), iconBytes, "Icon.png");
		}
		else
		{
			Stop();
		}
	}

	protected override void DownloadMainJson(string version)
	{
		// The request body is m_Info serialized by JsonUtility, sent with the version passed in.
		m_JsonRequest = new JsonRequest<MoreAppsInfo>(m_DataUrl, JsonUtility.ToJson(m_Info), version);
		Request(m_JsonRequest);
	}

	protected void LoadFromPersistentIfPossible()
	{
		try
		{
			// Reads the JSON stored under the base class's prefs key, then the saved Icon.png. Any
			// exception is swallowed, so a missing or corrupt cache leaves the icon as it was.
			if (PlayerPrefs.HasKey(m_PrefsKey))
			{
				string data = PlayerPrefs.GetString(m_PrefsKey);
				m_MoreAppsInfo = JsonUtility.FromJson<MoreAppsInfo>(data);

				string persistentPath = GetPersistentPath();
				var m_Icon = LoadPersistentImage(persistentPath + "Icon.png");
				if (m_Icon != null)
				{
					SetupIcon(m_Icon);

					Debug.Log($"LOAD OK {this}");
				}
			}
		}
		catch (System.Exception)
		{
		}
	}

	protected override void DownloadedSuccessfull()
	{
		LoadFromPersistentIfPossible();
	}

	public void OpenStore()
	{
		m_MoreAppsWindow.OpenStore();
	}

	public void EnableButton(bool value)
	{
		TweenAnchorPosition anchorPos = m_Button.GetComponent<TweenAnchorPosition>();
		// With value true the tween runs from y -90 to 135; with false it runs back from 135 to
		// -90. x stays at -120 in both cases.
		anchorPos.from = !value ? new Vector3(-120, 135, 0) : new Vector3(-120, -90, 0);
		anchorPos.to = !value ? new Vector3(-120, -90, 0) : new Vector3(-120, 135, 0);
		anchorPos.Reset();
		anchorPos.Play(true);
	}

	private void SetupIcon(Texture2D icon)
	{
		if (icon == null) return;

		// The sprite covers the whole texture, with its pivot at the centre.
		m_Sprite.sprite = Sprite.Create(icon, new Rect(0, 0, icon.width, icon.height), new Vector2(0.5f, 0.5f));
	}
}
