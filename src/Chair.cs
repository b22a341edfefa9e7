/*
 * Seats at most one Dragable. CompareTag accepts a drop only while the seat is empty. Add claims
 * the seat, calls the item's Sit and tweens it onto the chair upright. Remove frees the seat.
 */
using UnityEngine;

/// <summary>
/// Seats one character at this object's position; its seat collider is a SittingPlace.
/// </summary>
public class Chair : MonoBehaviour, IHolder
{
	public Dragable character;

	public bool CompareTag(ItemTag[] tags, string id, Collider2D collider)
	{
		return character == null;
	}

	public bool NeedOverlap()
	{
		return false;
	}

	public void Activate(Collider2D collider, Dragable drg)
	{
	}

	public bool Add(Dragable drg, Vector3 destinationPoint)
	{
		// A taken seat returns false, so the second item is left unclaimed.
		if (character != null)
		{
			return false;
		}
		character = drg;
		drg.charakter.Sit();
		iTween.MoveTo(drg.gameObject, iTween.Hash("position", transform.position, "time", 0.3f, "oncomplete", "CompleteDrop"));
		iTween.RotateTo(drg.gameObject, Vector3.zero, 0.3f);
		return true;
	}

	public void Remove(Dragable drg)
	{
		character = null;
	}

	public void SetActive(bool active)
	{
		if (character)
		{
			character.active = active;
		}
	}

	public GameObject GetGameObject()
	{
		return gameObject;
	}
}
