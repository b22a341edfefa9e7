using UnityEngine;
using System;

/// <summary>
/// Fetches the remote config once at start. AdsController, AdsInitialize and MoreAppsIcon read
/// m_DataFetched, or wait on m_OnDataFetched, whose handlers are told whether new values came in.
/// </summary>
public class InitRemoteConfig : MonoBehaviour
{
	public static bool m_DataFetched = false;
	public static event Action<bool> m_OnDataFetched;

	void Start()
	{
		// No remote config service is set up for this game, so the fetch brings no new values.
		m_DataFetched = true;

		if (m_OnDataFetched != null)
		{
			m_OnDataFetched(false);
		}
	}
}
