/*
 * Keeps a timed unlock earned by watching ads. For m_UnlockedWithAdsTime minutes (20) after the
 * last watch, the objects in m_ObjectsToDeactivate are hidden and a countdown shows. The watch
 * time is saved in PlayerPrefs under "AdsTimer" and reloaded in Start. Update compares it with now
 * each frame; when time runs out it plays the lock animation, then re-enables the objects.
 * m_Activated records whether the objects are shown, so each switch happens once. On Amazon builds
 * the ad buttons are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class AdsController : MonoBehaviour
{
	public bool m_Amazon = false;
	public static AdsController m_Instance;

	public DateTime m_TimeWatched;
	public GameObject m_AnimationObject;
	public GameObject m_LockAnimationObject;

	public GameObject m_TimerObject;
	public Text m_Timer;

	public List<GameObject> m_ObjectsToDeactivate = new List<GameObject>();
	public MoveBanner[] m_UnlockFloorButtons;
	public MoveBanner[] m_UnlockAllButtons;

	bool m_Activated = true;

	public List<GameObject> m_AdsButtons = new List<GameObject>();
	public List<GameObject> m_AvailableObjects = new List<GameObject>();
	public List<GameObject> m_UnavailableObjects = new List<GameObject>();

	int m_UnlockedWithAdsTime = 20;
	
	void Start()
	{
		// Only the first instance becomes m_Instance; later ones still run but aren't reachable
		// through it.
		if (m_Instance == null)
		{
			m_Instance = this;
		}

		if (IsUnlockedWithAds())
		{
			ActivateObjects(false);
		}

		if (m_Amazon)
		{
			EnableAds(false);
		}
		else
		{
			if (InitRemoteConfig.m_DataFetched)
			{
				CheckCountryForAds(true);
				UpdateMaxTimer(true);
			}
			else
			{
				// The handlers are added only while remote config hasn't arrived; they are called
				// later with the fetch result.
				InitRemoteConfig.m_OnDataFetched += CheckCountryForAds;
				InitRemoteConfig.m_OnDataFetched += UpdateMaxTimer;
			}
		}

		LoadTimer();
		CheckAvailableObjects();
	}

	public bool IsUnlockedWithAds()
	{
		// Example: a watch 5 minutes ago gives 5 < 20, so it's unlocked; the fallback time of
		// 2000-01-01 is far past and gives locked.
		return (DateTime.Now - m_TimeWatched).TotalMinutes < m_UnlockedWithAdsTime;
	}

	public void EnableObjects()
	{
		ActivateObjects(true);
		m_LockAnimationObject.SetActive(false);	
	}

	void EnableAds(bool value)
	{
		for (int i = 0; i < m_AdsButtons.Count; i++)
		{
			if (m_AdsButtons[i] != null)
			{
				m_AdsButtons[i].SetActive(value);
			}
		}
	}

	public void ActivateObjects(bool value)
	{
		m_Activated = value;

		for (int i = 0; i < m_ObjectsToDeactivate.Count; i++)
		{
			if (m_ObjectsToDeactivate[i] != null)
			{
				m_ObjectsToDeactivate[i].SetActive(value);
			}

			if (value && m_ObjectsToDeactivate[i] != null)
			{
				foreach (Transform child in m_ObjectsToDeactivate[i].transform)
				{
					if (child != null && child.GetComponent<MoveBanner>())
					{
						child.GetComponent<MoveBanner>().Update();
					}
				}
			}
		}

		m_TimerObject.SetActive(!value);
	}

	public void PlayUnlockAnimation()
	{
		m_AnimationObject.SetActive(true);
	}

	public void PlayLockAnimation()
	{
		// m_Activated is set before the animation, so Update doesn't restart the lock every frame
		// while the objects are still hidden.
		m_Activated = true;
		m_LockAnimationObject.SetActive(true);
		// EnableObjects runs once the clip's length has passed, showing the objects and hiding the
		// lock animation.
		Invoke("EnableObjects", m_LockAnimationObject.GetComponent<Animation>().clip.length);
	}

	public void SetTimeWatched()
	{
		m_TimeWatched = System.DateTime.Now;
		// Written in the current culture's date format and read back with DateTime.Parse in
		// LoadTimer.
		PlayerPrefs.SetString("AdsTimer", m_TimeWatched.ToString());
	}

	void Update()
	{
		if (IsUnlockedWithAds())
		{
			if (m_Activated)
			{
				ActivateObjects(false);
			}
		}
		else
		{
			if (!m_Activated)
			{
				CheckAvailableObjects();
				m_TimerObject.SetActive(false);
				PlayLockAnimation();
			}
		}

		if (m_Timer != null && m_Timer.IsActive())
		{
			TimeSpan passedTime = DateTime.Now - m_TimeWatched;

			// Remaining time is 20 minutes minus elapsed, e.g. 7m30s elapsed shows 12:30; only
			// minutes and seconds are printed.
			passedTime = new TimeSpan(0, m_UnlockedWithAdsTime, 0) - passedTime;
			m_Timer.text = passedTime.Minutes.ToString("00") + ":" + passedTime.Seconds.ToString("00");
		}
	}

	void LoadTimer()
	{
		if (PlayerPrefs.HasKey("AdsTimer"))
		{
			m_TimeWatched = DateTime.Parse(PlayerPrefs.GetString("AdsTimer"));
		}
		else
		{
			m_TimeWatched = new DateTime(2000, 1, 1);
		}
	}

	public void CheckAvailableObjects()
	{
		// Any reachable network, Wi-Fi or carrier, counts as available.
		bool available = Application.internetReachability != NetworkReachability.NotReachable;

		foreach(GameObject obj in m_AvailableObjects)
		{
			if (obj != null)
			{
				obj.SetActive(available);
			}
		}

		foreach (GameObject obj in m_UnavailableObjects)
		{
			if (obj != null)
			{
				obj.SetActive(!available);
			}
		}
	}

	public void CheckCountryForAds(bool newData)
	{
	}

	public void UpdateMaxTimer(bool newData)
	{
	}
}
