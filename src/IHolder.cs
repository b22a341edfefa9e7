using UnityEngine;

/// <summary>
/// Something a dropped item can go into: Add is true when it takes the item.
/// </summary>
public interface IHolder
{
	bool CompareTag(ItemTag[] tags, string id, Collider2D collider);
	bool NeedOverlap();
	void Activate(Collider2D collider, Dragable drg);
	bool Add(Dragable drg, Vector3 destinationPoint);
	void Remove(Dragable drg);
	void SetActive(bool active);
	GameObject GetGameObject();
}
