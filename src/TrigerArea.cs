using UnityEngine;

/// <summary>
/// An area that sends "Trig" to an item held over it, e.g. fish food pours over the aquarium.
/// </summary>
public class TrigerArea : MonoBehaviour
{
	public void Trig(Dragable item)
	{
		item.SendMessage("Trig", SendMessageOptions.DontRequireReceiver);
	}
}
