/*
 * Holds a public delay value; Start does nothing.
 */
using UnityEngine;

public class MusicInMenu : MonoBehaviour
{
	public float playEllemexAfter = 3f;

	private void Start()
	{
	}
}
