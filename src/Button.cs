using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A HUD button on layer 10. TouchManager sends it OnTouch; a press that began on it and ends on
/// its collider raises OnRelease and onClick, with position2D where it was pressed.
/// </summary>
public class Button : MonoBehaviour
{
	public delegate void ReleaseAction(TouchInfo touchInfo);

	public event ReleaseAction OnRelease;

	public UnityEvent onClick = new UnityEvent();

	public bool isActive = true;

	private TouchInfo pressed;

	public void SetActive(bool value)
	{
		gameObject.SetActive(value);
	}

	void OnTouch(TouchInfo touchInfo)
	{
		if (!isActive)
		{
			pressed = null;
			return;
		}
		switch (touchInfo.phase)
		{
		case TouchPhase.Began:
			pressed = touchInfo;
			break;
		case TouchPhase.Ended:
			Collider2D col = GetComponent<Collider2D>();
			if (pressed != null && col != null && col.OverlapPoint(touchInfo.position))
			{
				touchInfo.position2D = pressed.position2D;
				Release(touchInfo);
			}
			pressed = null;
			break;
		case TouchPhase.Canceled:
			pressed = null;
			break;
		}
	}

	protected void Release(TouchInfo touchInfo)
	{
		if (OnRelease != null)
		{
			OnRelease(touchInfo);
		}
		onClick.Invoke();
	}
}
