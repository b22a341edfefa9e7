using UnityEngine;

/// <summary>
/// A Box that gave out its items gets each back, at its place, when the item is destroyed.
/// </summary>
public class BoxWithItems : MonoBehaviour
{
	void Start()
	{
		foreach (Dragable drg in GetComponentsInChildren<Dragable>())
		{
			drg.creatorBox = this;
		}
	}

	public void Return(Dragable item)
	{
		Box box = GetComponent<Box>();
		Dragable copy = Instantiate(item, transform);
		iTween.Stop(copy.gameObject);
		copy.name = item.name;
		copy.transform.localPosition = item.possitionInTheBox;
		copy.possitionInTheBox = item.possitionInTheBox;
		copy.defParent = item.defParent;
		copy.holder = box;
		copy.creatorBox = this;
		copy.active = true;
		box.list.Add(copy.transform);
	}
}
