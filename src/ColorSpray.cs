/*
 * A component that only holds a colour, red by default.
 */
using UnityEngine;

public class ColorSpray : MonoBehaviour
{
	public Color color = Color.red;
}
