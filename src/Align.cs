/*
 * Snaps the object to a corner or the center of hudCamera's view, offset inward by the padding.
 * With m_Resize set it repeats each frame; otherwise Resize must be called.
 */
using UnityEngine;

public class Align : MonoBehaviour
{
	public enum Alignment
	{
		Top_Left, Top_Right, Bottom_left, Bottom_Right, Center
	}

	public Alignment alignment;
	public float padding_x;
	public float padding_y;
	public bool m_Resize = false;
	public Camera hudCamera;

	void Update()
	{
		if (m_Resize)
		{
			Resize();
		}
	}

	public void Resize()
	{
		// Without a camera the position is left unchanged.
		if (hudCamera == null)
		{
			return;
		}

		Vector3 lowerLeft = hudCamera.ScreenToWorldPoint(new Vector3(0, 0, 0));
		Vector3 upperRight = hudCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		switch (alignment)
		{
			case Alignment.Top_Left:
				// The top edge is taken as -lowerLeft.y, which equals the top only when the view
				// is centered on y 0. For example, a view from y -5 to 5 puts Top_Left at y 5
				// minus padding_y.
				transform.position = new Vector3(lowerLeft.x + padding_x, -lowerLeft.y - padding_y, transform.position.z);
				break;

			case Alignment.Top_Right:
				transform.position = new Vector3(upperRight.x - padding_x, -lowerLeft.y - padding_y, transform.position.z);
				break;

			case Alignment.Bottom_left:
				transform.position = new Vector3(lowerLeft.x + padding_x, -upperRight.y + padding_y, transform.position.z);
				break;

			case Alignment.Bottom_Right:
				transform.position = new Vector3(upperRight.x - padding_x, -upperRight.y + padding_y, transform.position.z);
				break;

			case Alignment.Center:
				// Center ignores both paddings.
				transform.position = new Vector3((lowerLeft.x + upperRight.x) / 2, (lowerLeft.y + upperRight.y) / 2, transform.position.z);
				break;

			default:
				break;
		}
	}
}
