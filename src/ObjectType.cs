/*
 * Gives a collider's object the ColliderType that a dragged item reads.
 */
using UnityEngine;

public class ObjectType : MonoBehaviour
{
	public ColliderType type;
}
