using UnityEngine;

/// <summary>
/// Fills while held under water, or while a full glass is held over it; the water sprite shows
/// as much as it holds.
/// </summary>
public class Glass : MonoBehaviour, IFillable
{
	public float fill;
	public float speed = 1f;
	public SpriteRenderer water;

	public void FillObject(IFillable source)
	{
		Glass from = source as Glass;
		if (from != null && from.fill < 1f)
		{
			return;
		}
		fill = Mathf.Min(1f, fill + speed * Time.deltaTime);
		water.color = new Color(1f, 1f, 1f, fill);
	}
}
