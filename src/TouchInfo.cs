using UnityEngine;

/// <summary>
/// One touch as the game passes it on: the finger, its phase, the world point, the point on the
/// collider that was hit and the screen point in pixels.
/// </summary>
public class TouchInfo
{
	public int fingerId;
	public TouchPhase phase;
	public Vector3 position;
	public Vector2 position2D;
	public Vector3 touchPosition;

	public void create(int fingerId, Vector3 position, TouchPhase phase)
	{
		this.fingerId = fingerId;
		this.position = position;
		this.phase = phase;
		position2D = position;
	}
}
