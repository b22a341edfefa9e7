using UnityEngine;

/// <summary>
/// The characters table that follows the camera; Moving closes it on each floor change.
/// </summary>
public class CharacterSelect : MonoBehaviour
{
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
