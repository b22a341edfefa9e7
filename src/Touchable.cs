/*
 * Receives OnTouch messages and prints a marker on move and end phases. Began is ignored, and
 * listener is never read here.
 */
using UnityEngine;

public class Touchable : MonoBehaviour {

	public GameObject listener;

	// Use this for initialization
	void Start () {
	
	}

	public void OnTouch(TouchInfo touchInfo){
		switch (touchInfo.phase) 
		{
		case TouchPhase.Moved:
		case TouchPhase.Stationary:
			print ("move****");
			break;

		case TouchPhase.Ended:
		case TouchPhase.Canceled:
			print ("end****");
			break;
		}
	}
}
