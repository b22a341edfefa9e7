/*
 * Sets up IronSource rewarded video and picks which ad type to show next. GetAdType expands the
 * priority list into a weighted sequence and indexes it with a counter kept in PlayerPrefs, so the
 * rotation survives restarts. CanShowAd and ShowAd dispatch on the names "IRONSOURCE" and
 * "CROSSPROMO". When IronSource reports a reward, the timed unlock in AdsController starts.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class AdsInitialize : MonoBehaviour
{
	public static AdsInitialize m_Instance;

	public AdsPriorityData m_Data;

	/// <summary>
	/// Each get and set goes straight to PlayerPrefs, so m_AdIndex++ reads, adds one and saves.
	/// </summary>
	public int m_AdIndex
	{
		get { return PlayerPrefs.GetInt("AdIndex", 0); }
		set
		{
		    Debug.Log("Set index "+value);
			PlayerPrefs.SetInt("AdIndex", value);
		}
	}

	string m_AdPriority
	{
		get
		{
			// The default priority gives IronSource two turns for each cross-promotion turn.
			return PlayerPrefs.GetString("AdPriority", 
			"{\"m_Data\":[{\"m_Name\":\"IRONSOURCE\",\"m_Count\":2},{\"m_Name\":\"CROSSPROMO\",\"m_Count\":1}]}");
		}

		set
		{
			PlayerPrefs.SetString("AdPriority", value);
		}
	}

	string m_UniqueUserID = "APPLICATION_USER_ID_HERE";
	string m_AppKey = "YOUR_IRONSOURCE_APP_KEY";

	void Awake()
	{
		if (InitRemoteConfig.m_DataFetched)
		{
		}
		else
		{
			InitRemoteConfig.m_OnDataFetched += Init;
		}
	}
	
	void Start()
	{
		// m_Instance is set in Start, so other scripts can reach it only after this Start has run.
		m_Instance = this;
		m_UniqueUserID = SystemInfo.deviceUniqueIdentifier;

		IronSource.Agent.setConsent(false);
		IronSource.Agent.setUserId(m_UniqueUserID);
		IronSource.Agent.init(m_AppKey, IronSourceAdUnits.REWARDED_VIDEO);
		InitEvents();
	}

	void Init(bool newRemoteConfigValues)
	{
	}

	public void ShowAd(string type)
	{
		switch(type)
		{
			case "CROSSPROMO":
				CrossPromoteVideo.m_Instance.Play();
				break;

			case "IRONSOURCE":
				IronSource.Agent.showRewardedVideo("DefaultRewardedVideo");
				break;
		}
	}

	public string GetAdType()
	{
		// Example: counts 2 and 1 give maxWeight 3 and the sequence [IRONSOURCE, IRONSOURCE,
		// CROSSPROMO]; index 4 gives 4 % 3 = 1, so IRONSOURCE. An empty list or all-zero counts
		// make maxWeight 0, and the modulo throws.
		int maxWeight = m_Data.m_Data.Sum(x => x.m_Count);

		List<string> m_Probability = new List<string>();		

		for (int i = 0; i < m_Data.m_Data.Count; i++)
		{
			m_Probability.AddRange(Enumerable.Repeat(m_Data.m_Data[i].m_Name, m_Data.m_Data[i].m_Count));
		}

		return m_Probability[m_AdIndex % maxWeight];
	}

	public bool CanShowAd(string type)
	{
		switch (type)
		{
			case "CROSSPROMO":
				bool crosspromo = CrossPromoteVideo.m_Instance.IsReady();
				Debug.Log("Can show cross promo " + crosspromo);
				return crosspromo;

			case "IRONSOURCE":
				bool ironsource = IronSource.Agent.isRewardedVideoAvailable();
				Debug.Log("Can show iron source "+ ironsource);
				return ironsource;
		}

		// Unknown type names report not ready.
		return false;
	}

	void OnApplicationPause(bool isPaused)
	{
		IronSource.Agent.onApplicationPause(isPaused);
	}

	void InitEvents()
	{
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
	Debug.Log("add evet");
	}

	void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
	{
	    Debug.Log("unlock floors");
		AdsController.m_Instance.PlayUnlockAnimation();
		AdsController.m_Instance.ActivateObjects(false);
		AdsController.m_Instance.SetTimeWatched();
		
		Debug.Log(placement.getPlacementName() + " " + placement.getRewardName() + " " + placement.getRewardAmount());
	}
}
