using UnityEngine;

/// <summary>
/// A car a colour spray paints: its sprite takes the colour it is given.
/// </summary>
public class Car : MonoBehaviour
{
	public Color color = Color.white;

	public void SetColor(Color newColor)
	{
		color = newColor;
		GetComponent<SpriteRenderer>().color = newColor;
	}
}
