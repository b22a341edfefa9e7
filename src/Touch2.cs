using UnityEngine;

/// <summary>
/// An object on the Touch layer that MultiTouch binds a finger to: MouseDown binds the finger,
/// MouseUp frees it (CurrentTouch -1).
/// </summary>
public class Touch2 : MonoBehaviour
{
	public bool isToy;

	public int CurrentTouch = -1;

	public void MouseOver(Touch touch)
	{
	}

	public void MouseDown(Touch touch)
	{
		CurrentTouch = touch.fingerId;
		print(name + " down " + touch.fingerId);
	}

	public void MouseDrag(Touch touch)
	{
	}

	public void MouseUp(Touch touch)
	{
		CurrentTouch = -1;
		print(name + " up " + touch.fingerId);
	}
}
