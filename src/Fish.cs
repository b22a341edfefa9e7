/*
 * Swims a fish back and forth between MinX and MaxX in local x, flipping its sprite at each end.
 */
using UnityEngine;

public class Fish : MonoBehaviour {

	public float MinX = 0;
	public float MaxX = 1;
	public float speed = 1;
	public bool forward = true;
	// Use this for initialization
	void Start () {
		transform.localScale = new Vector3(forward?1:-1, 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		// forward moves toward negative x with an x scale of 1. Past MaxX the fish turns forward,
		// and below MinX it turns back.
		transform.position += new Vector3(speed*Time.deltaTime*(forward?-1:1), 0, 0);
		if (transform.localPosition.x>MaxX)
		{
			forward = true;
			transform.localScale = new Vector3(1, 1, 1);
		}
		if (transform.localPosition.x<MinX)
		{
			forward = false;
			transform.localScale = new Vector3(-1, 1, 1);
		}
	}
}
