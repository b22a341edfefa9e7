/*
 * Puts a store link behind an optional kid lock. Start subscribes to the sibling Button's release
 * event. A release either restarts the kid lock and registers this object as the target it reports
 * to, or calls AccessGranted at once. AccessGranted turns off the play button and asks MoreAppsIOS
 * to open the store.
 */
using UnityEngine;

public class MoreAppsButtonIntro : MonoBehaviour, ILockable
{
	public Button m_PlayButton;

	public MoreAppsIOS MoreApps;

	public bool needKidlock=true;
	public KidLock kidlock;

	private Button button;

    public Transform window;
	public Vector3 startPosition;
	public Vector3 endPosition;

	public string TrackScreen;
	public string ReturnTrackScreen;

	public string allApsUrl;

    public static bool needMoreAppsButton;

	public void AccessDenied()
	{
		print("AccessDenied");
	}

	public void AccessGranted()
	{
		print("AccessGranted");

		m_PlayButton.isActive=false;

		// When none is assigned, the first MoreAppsIOS in the scene is used; if the scene has
		// none, OpenStore throws.
		if(MoreApps==null)
		{
			MoreApps=FindObjectOfType<MoreAppsIOS>();
		}


		MoreApps.OpenStore();
	}

	void Start()
	{
		button = GetComponent<Button>();
		// A release opens the kid lock when one is needed and assigned, else goes straight to
		// AccessGranted and the store.
		button.OnRelease += Button_OnRelease;
	}

	private void Button_OnRelease(TouchInfo touchInfo)
	{
		if(needKidlock && kidlock!=null)
		{
			// Turning the lock off and on again makes its OnEnable run even if it was already
			// showing.
			kidlock.gameObject.SetActive(false);
			kidlock.gameObject.SetActive(true);
			kidlock.activeILockEnabler=this;
			return;
		}
		AccessGranted();
	}
}
