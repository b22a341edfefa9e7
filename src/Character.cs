using UnityEngine;

/// <summary>
/// A character a child moves around; it sits on a Chair and stands again when picked up.
/// </summary>
public class Character : MonoBehaviour
{
	public bool isTakingItems;
	public bool animateMovement;
	public bool disableSounds;
	public Sprite standing;
	public Sprite sitting;

	public void Sit()
	{
		GetComponent<SpriteRenderer>().sprite = sitting;
	}

	public void ResetPoss()
	{
		GetComponent<SpriteRenderer>().sprite = standing;
	}
}
