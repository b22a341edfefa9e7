using UnityEngine;

/// <summary>
/// Keeps a banner at a fixed point of the screen (m_ScreenPoint, 0..1 from the lower left) as seen
/// by m_Camera, whatever the screen size.
/// </summary>
public class MoveBanner : MonoBehaviour
{
	public Camera m_Camera;
	public Vector2 m_ScreenPoint = new Vector2(0.5f, 0.5f);

	public void Update()
	{
		Vector3 point = m_Camera.ScreenToWorldPoint(new Vector3(Screen.width * m_ScreenPoint.x, Screen.height * m_ScreenPoint.y, 0));
		transform.position = new Vector3(point.x, point.y, transform.position.z);
	}
}
