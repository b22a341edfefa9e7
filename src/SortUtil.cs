using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the free items (those in no holder) and their depth: the lower an item's floor point,
/// the smaller its z, so it stands in front.
/// </summary>
public class SortUtil
{
	List<Dragable> list = new List<Dragable>();

	public void setChild(Dragable item, Vector3 floorPoint)
	{
		if (!list.Contains(item))
		{
			list.Add(item);
		}
		Vector3 position = item.transform.position;
		position.z = floorPoint.y * 0.01f;
		item.transform.position = position;
	}

	public void removeFromList(Dragable item)
	{
		list.Remove(item);
	}
}
