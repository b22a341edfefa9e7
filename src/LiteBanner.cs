/*
 * A button release restarts the kid lock and registers this object as its target; when the lock
 * reports AccessGranted, the full-version URL from GameData opens.
 */
using UnityEngine;

public class LiteBanner : MonoBehaviour, ILockable {
    public KidLock kidlock;
    Button button;

    public void AccessDenied()
    {
    }

    public void AccessGranted()
    {
        Application.OpenURL(GameData.instance.iosFullVersionUrl);
    }
    void Start()
    {
        button = GetComponent<Button>();
        button.OnRelease += Button_OnRelease;
    }

    private void Button_OnRelease(TouchInfo touchInfo)
    {
        // Turning the lock object off and then on again re-runs its OnDisable and OnEnable, so it
        // starts over even if it was already showing.
        kidlock.gameObject.SetActive(false);
        kidlock.gameObject.SetActive(true);

        kidlock.activeILockEnabler = this;
        print("NeedKidlock"+kidlock.activeILockEnabler);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
