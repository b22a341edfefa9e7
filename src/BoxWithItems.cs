using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A Box that gave out its items gets each back, at the place it started in, when the item is
/// destroyed.
/// </summary>
public class BoxWithItems : MonoBehaviour
{
	Dictionary<Dragable, Vector3> places = new Dictionary<Dragable, Vector3>();

	void Start()
	{
		foreach (Dragable drg in GetComponentsInChildren<Dragable>())
		{
			drg.creatorBox = this;
			places[drg] = drg.transform.localPosition;
		}
	}

	public void Return(Dragable item)
	{
		Vector3 place = places[item];
		places.Remove(item);
		Dragable copy = Instantiate(item, transform);
		iTween.Stop(copy.gameObject);
		copy.name = item.name;
		copy.transform.localPosition = place;
		copy.possitionInTheBox = place;
		copy.defParent = item.defParent;
		copy.holder = GetComponent<Box>();
		copy.creatorBox = this;
		copy.active = true;
		places[copy] = place;
		GetComponent<Box>().list.Add(copy.transform);
	}
}
