/*
 * Shows a KidLock gate on button release, but only when a rewarded or cross-promotion video is
 * ready. Once the lock grants access, it plays the ad picked by the weighted rotation. If that ad
 * isn't ready, it plays the first ready ad in priority order instead.
 */
using UnityEngine;
using RedBlueGames;

public class AdsButton : MonoBehaviour, ILockable
{
	public KidLock m_KidLock;
	
	void Start()
	{
		Button button = GetComponent<Button>();
		button.OnRelease += ShowAd;
	}

	public void AccessDenied()
	{
		print("AccessDenied");
	}

	public void AccessGranted()
	{
		// The finish action is set before any ad starts, so a cross-promotion video that ends runs
		// the unlock animation, hides the locked objects and records the watch time.
		CrossPromoteVideo.m_Instance.SetFinishAction(delegate ()
		{
			AdsController.m_Instance.PlayUnlockAnimation();
			AdsController.m_Instance.ActivateObjects(false);
			AdsController.m_Instance.SetTimeWatched();
		});

		string type = AdsInitialize.m_Instance.GetAdType();

		if (AdsInitialize.m_Instance.CanShowAd(type))
		{
			AdsInitialize.m_Instance.ShowAd(type);
			// Only this path advances the stored rotation index; the fallback leaves it, so the
			// same type comes up first again next time.
			AdsInitialize.m_Instance.m_AdIndex++;
		}
		else
		{
			for (int i = 0; i < AdsInitialize.m_Instance.m_Data.m_Data.Count; i++)
			{
				string adName = AdsInitialize.m_Instance.m_Data.m_Data[i].m_Name;

				if (AdsInitialize.m_Instance.CanShowAd(adName))
				{
					AdsInitialize.m_Instance.ShowAd(adName);
					break;
				}
			}
		}
	}

	public void ShowAd(TouchInfo touchInfo)
	{
		if (IronSource.Agent.isRewardedVideoAvailable() || CrossPromoteVideo.m_Instance.IsReady())
		{
			AdsController.m_Instance.CheckAvailableObjects();
			// Deactivating then reactivating makes Unity rerun the lock's OnDisable and OnEnable,
			// even when it was already showing.
			m_KidLock.gameObject.SetActive(false);
			m_KidLock.gameObject.SetActive(true);
			m_KidLock.activeILockEnabler = this;
		}
	}
}
