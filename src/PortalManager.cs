using UnityEngine;

/// <summary>
/// An item held over the portal is sent on to destination (a local position) when let go.
/// </summary>
public class PortalManager : MonoBehaviour
{
	public Vector3 destination;

	void Update()
	{
		Collider2D area = GetComponent<Collider2D>();
		foreach (Dragable drg in Moving.instance.dragableMovingObjects)
		{
			if (area.OverlapPoint(drg.transform.position))
			{
				drg.portal = gameObject;
			}
			else if (drg.portal == gameObject)
			{
				drg.portal = null;
			}
		}
	}

	public void sendObject(GameObject item)
	{
		Dragable drg = item.GetComponent<Dragable>();
		drg.portal = null;
		drg.destinationPoint = item.transform.parent.TransformPoint(destination) + new Vector3(0f, drg.bottom, 0f);
		drg.NewPosition(destination);
	}
}
