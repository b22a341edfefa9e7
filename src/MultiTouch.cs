/*
 * Tracks fingers over objects on the "Touch" layer that carry Touch2. Each Update rebuilds
 * currentTouches and sends drag and up events to Touch2 objects already held by a finger, dropping
 * those whose finger ended or was cancelled. It then raycasts in 3D, falling back to 2D, to find
 * the Touch2 under each finger. A new touch is admitted only under mixing rules for toy and
 * UI-tagged objects. Other components can query the touch count and the remembered touches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MultiTouch : MonoBehaviour
{
	public static MultiTouch instance;

	/// <summary>
	/// Touch2 objects currently held by a finger, each keyed by its CurrentTouch finger id.
	/// </summary>
	private List<Touch2> touchesMemory = new List<Touch2>();

	/// <summary>
	/// Holds finished touches so they can be removed after the loop over touchesMemory, which must
	/// not be changed while it is being iterated.
	/// </summary>
	private List<Touch2> NeedToRemoveTouch = new List<Touch2>();

	public List<Touch> currentTouches = new List<Touch>();

	private bool is3DRay;

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	public bool IsTouchingSomething()
	{
		return Input.touchCount > 0;
	}

	public bool IsTouchingSomethingActive()
	{
		if (IsTouchingSomething() && touchesMemory.Count > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns the screen position of the first remembered touch's finger, or zero if that finger
	/// is gone. With nothing remembered it returns the first raw touch, and with no touches it
	/// returns zero.
	/// </summary>
	public Vector3 GetTouchingPosition()
	{
		Vector3 position = Vector3.zero;
		if (IsTouchingSomethingActive())
		{
			if (touchesMemory[0] != null && touchesMemory[0].CurrentTouch != -1)
			{
				int touchCount = Input.touchCount;
				for (int i = 0; i < touchCount; i++)
				{
					if (Input.GetTouch(i).fingerId == touchesMemory[0].CurrentTouch)
					{
						position = Input.GetTouch(i).position;
						break;
					}
				}
				return position;
			}
		}
		else if (IsTouchingSomething())
		{
			return Input.GetTouch(0).position;
		}
		return position;
	}

	private void Start()
	{
		touchesMemory.Clear();
	}

	private void Update()
	{
		currentTouches.Clear();
		int touchCount = Input.touchCount;
		for (int i = 0; i < touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			currentTouches.Add(touch);
			Vector3 position = Camera.main.ScreenToWorldPoint(touch.position);
			NeedToRemoveTouch.Clear();
			foreach (Touch2 touchMemory in touchesMemory)
			{
				if (touch.fingerId == touchMemory.CurrentTouch)
				{
					touchMemory.MouseDrag(touch);
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						touchMemory.MouseUp(touch);
						NeedToRemoveTouch.Add(touchMemory);
					}
				}
			}
			foreach (Touch2 item in NeedToRemoveTouch)
			{
				if (touchesMemory.Contains(item))
				{
					touchesMemory.Remove(item);
				}
			}
			Touch2 touch2 = CheckRayCast3D(position);
			touch2 = CheckRayCast2D(position, touch2);
			if (!(touch2 != null))
			{
				continue;
			}
			touch2.MouseOver(touch);
			switch (touch.phase)
			{
			case TouchPhase.Began:
				// A Began touch is admitted when nothing is held; or it is a toy and every held
				// touch is a toy; or it is a toy, at most one held touch is not a toy and none is
				// tagged UI; or it is not a toy and not tagged UI while every held touch is a toy.
				if (touchesMemory.Count < 1 || (touch2.isToy && IsOtherTouchesIsToys()) || (touch2.isToy && HowManyTouches() - HowManyTouchesIsToy() <= 1 && !AtLeastOneIsUITouch()) || (!touch2.isToy && IsOtherTouchesIsToys() && !touch2.gameObject.CompareTag("UI")))
				{
					if (!touchesMemory.Contains(touch2))
					{
						touch2.MouseDown(touch);
						touchesMemory.Add(touch2);
					}
				}
				break;
			}
		}
	}

	public int HowManyTouches()
	{
		return touchesMemory.Count;
	}

	public bool AtLeastOneIsUITouch()
	{
		bool result = false;
		foreach (Touch2 item in touchesMemory)
		{
			if (item.gameObject.CompareTag("UI"))
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public int HowManyTouchesIsToy()
	{
		int num = 0;
		foreach (Touch2 item in touchesMemory)
		{
			if (item.isToy)
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// True when the list is empty, so an empty memory counts as all toys.
	/// </summary>
	private bool IsOtherTouchesIsToys()
	{
		bool result = true;
		foreach (Touch2 item in touchesMemory)
		{
			if (!item.isToy)
			{
				result = false;
			}
		}
		return result;
	}

	/// <summary>
	/// Sets is3DRay, which CheckRayCast2D reads to keep a 3D hit. The first hit on the "Touch"
	/// layer that has Touch2 wins.
	/// </summary>
	private Touch2 CheckRayCast3D(Vector3 posInWorld)
	{
		is3DRay = false;
		Touch2 result = null;
		RaycastHit[] array = Physics.RaycastAll(posInWorld, Camera.main.transform.forward);
		foreach (RaycastHit raycastHit in array)
		{
			if (raycastHit.collider.gameObject.layer == LayerMask.NameToLayer("Touch") && (bool)raycastHit.collider.gameObject.GetComponent<Touch2>())
			{
				Touch2 component = raycastHit.collider.gameObject.GetComponent<Touch2>();
				result = component;
				is3DRay = true;
				break;
			}
		}
		return result;
	}

	private Touch2 CheckRayCast2D(Vector3 posInWorld, Touch2 oldTouch)
	{
		if (is3DRay)
		{
			return oldTouch;
		}
		Touch2 result = null;
		RaycastHit2D[] array = Physics2D.RaycastAll(posInWorld, Camera.main.transform.forward);
		foreach (RaycastHit2D raycastHit2D in array)
		{
			if (raycastHit2D.collider.gameObject.layer == LayerMask.NameToLayer("Touch") && (bool)raycastHit2D.collider.gameObject.GetComponent<Touch2>())
			{
				Touch2 component = raycastHit2D.collider.gameObject.GetComponent<Touch2>();
				result = component;
				break;
			}
		}
		return result;
	}
}
