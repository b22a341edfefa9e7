using UnityEngine;

/// <summary>
/// The more-apps window: OpenStore shows it.
/// </summary>
public class MoreAppsIOS : MoreApps
{
	public GameObject m_Window;

	public void OpenStore()
	{
		m_Window.SetActive(true);
	}
}
