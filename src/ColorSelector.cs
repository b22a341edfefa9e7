using UnityEngine;

/// <summary>
/// One of the easel's colours: a tap makes it the drawing colour; the chosen one stands out.
/// </summary>
public class ColorSelector : MonoBehaviour, IClickable
{
	public Color color = Color.white;
	public Easel easel;

	public void Select()
	{
		transform.localScale = new Vector3(1.3f, 1.3f, 1f);
	}

	public void Unselect()
	{
		transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void Press(TouchInfo ti)
	{
		easel.onColorCnage(this);
		Moving.PlaySound(easel.selectAudio, 1f);
	}

	public void Release(TouchInfo ti)
	{
	}

	public void ReleaseOutside(TouchInfo ti)
	{
	}
}
