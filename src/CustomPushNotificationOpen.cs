using UnityEngine;

/// <summary>
/// The banner shown when the game was opened from a notification.
/// </summary>
public class CustomPushNotificationOpen : MonoBehaviour
{
	public GameObject m_Banner;

	public void CloseBanner()
	{
		m_Banner.SetActive(false);
	}
}
