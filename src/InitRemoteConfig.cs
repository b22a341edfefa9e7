using System;
using UnityEngine;

/// <summary>
/// The remote config: m_DataFetched once its fetch is done, when m_OnDataFetched is raised (true
/// for new values).
/// </summary>
public class InitRemoteConfig : MonoBehaviour
{
	public static bool m_DataFetched;
	public static event Action<bool> m_OnDataFetched;
}
