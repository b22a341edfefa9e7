using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds items as its children, each at its possitionInTheBox; its floor collider is a Holder.
/// </summary>
public class Box : MonoBehaviour, IHolder, IMoveable
{
	public string boxid;
	public bool needOverlap;
	public Vector3 destinationRotation;
	public List<Transform> list = new List<Transform>();
	/// <summary>False while the box is shut: its items, and any that come in, are switched off.</summary>
	bool isActive = true;

	public event ItemMoved OnItemDroped;

	void Awake()
	{
		foreach (Transform t in transform)
		{
			if (t.GetComponent<Dragable>())
			{
				list.Add(t);
			}
		}
		Organise();
	}

	/// <summary>
	/// The listed items become this box's, each kept where it stands, switched on or off with it.
	/// </summary>
	public void Organise()
	{
		foreach (Transform t in list)
		{
			Dragable drg = t.GetComponent<Dragable>();
			drg.holder = this;
			drg.possitionInTheBox = t.localPosition;
			drg.active = isActive;
		}
	}

	public bool CompareTag(ItemTag[] tags, string id, Collider2D collider)
	{
		return true;
	}

	public bool NeedOverlap()
	{
		return needOverlap;
	}

	public void Activate(Collider2D collider, Dragable drg)
	{
	}

	public bool Add(Dragable drg, Vector3 destinationPoint)
	{
		drg.holder = this;
		drg.transform.parent = transform;
		drg.possitionInTheBox = transform.InverseTransformPoint(destinationPoint);
		list.Add(drg.transform);
		drg.active = isActive;
		iTween.MoveTo(drg.gameObject, iTween.Hash("position", destinationPoint, "time", 0.3f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "CompleteDrop"));
		iTween.RotateTo(drg.gameObject, destinationRotation, 0.3f);
		return true;
	}

	public void Remove(Dragable drg)
	{
		list.Remove(drg.transform);
	}

	void DropInBox(Dragable drg)
	{
		if (OnItemDroped != null)
		{
			OnItemDroped(drg);
		}
	}

	public void SetActive(bool active)
	{
		isActive = active;
		foreach (Transform t in list)
		{
			t.GetComponent<Dragable>().active = active;
		}
	}

	public void Move()
	{
		foreach (Transform t in list)
		{
			Dragable drg = t.GetComponent<Dragable>();
			t.localPosition = drg.possitionInTheBox;
			drg.newPos = t.position;
			if (drg.imoveable != null)
			{
				drg.imoveable.Move();
			}
		}
	}

	public void SetFloor(Rect moveArea)
	{
		foreach (Transform t in list)
		{
			t.GetComponent<Dragable>().SetFloor(moveArea);
		}
	}

	public GameObject GetGameObject()
	{
		return gameObject;
	}
}
