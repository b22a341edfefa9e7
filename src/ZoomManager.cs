using UnityEngine;

/// <summary>
/// Brings the main camera, at its zoomed-in size, to the floor row at y (a world y when
/// convertParam is set, else one in Moving's destPos pixels).
/// </summary>
public class ZoomManager : MonoBehaviour
{
	public float size = 5f;

	public void Zoom(bool convertParam, float y)
	{
		Camera cam = Moving.instance.cameraInstance;
		cam.orthographicSize = size;
		Vector3 position = cam.transform.position;
		position.y = convertParam ? y : -y / Moving.instance.cameraScale;
		cam.transform.position = position;
		Moving.instance.Zoom();
	}
}
