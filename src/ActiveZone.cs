/*
 * Holds the object's CircleCollider2D, fetched in Start so other code can read it afterwards.
 */
using UnityEngine;

[AddComponentMenu("Project/ActiveZone")] 

public class ActiveZone : MonoBehaviour 
{
	public CircleCollider2D colliderC;
	
	// Use this for initialization
	void Start () 
	{
		colliderC = GetComponent<CircleCollider2D>();
	}
	
	void Update () 
	{
		
	}
}
