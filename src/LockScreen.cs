using UnityEngine;

public class LockScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Lets the device dim and lock the screen as its own settings say.
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
}
