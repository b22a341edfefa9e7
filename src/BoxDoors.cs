using UnityEngine;

/// <summary>
/// Doors in front of boxes: a tap opens or closes them, and the boxes' items can be taken only
/// while they are open. While not active (a washer running) the doors ignore taps.
/// </summary>
public class BoxDoors : MonoBehaviour, IClickable
{
	public Box[] allboxes;
	public bool isOpen;
	public bool active = true;
	public GameObject closedDoors;
	public GameObject openDoors;

	public event DoorsMoved OnDoorsOpen;

	void Start()
	{
		SetDoors();
	}

	void SetDoors()
	{
		closedDoors.SetActive(!isOpen);
		openDoors.SetActive(isOpen);
		foreach (Box b in allboxes)
		{
			b.SetActive(isOpen);
		}
	}

	public void Press(TouchInfo ti)
	{
		if (!active)
		{
			return;
		}
		isOpen = !isOpen;
		SetDoors();
		if (isOpen && OnDoorsOpen != null)
		{
			OnDoorsOpen();
		}
	}

	public void Release(TouchInfo ti)
	{
	}

	public void ReleaseOutside(TouchInfo ti)
	{
	}
}
