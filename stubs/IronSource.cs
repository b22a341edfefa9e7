// Stand-in for the ironSource ad mediation SDK (IronSource.Agent, IronSourceEvents): no network,
// no billing; each call is printed, a rewarded video is ready once init ran and always plays to
// its reward.
using System;
using UnityEngine;

public class IronSource
{
	static IronSource s_Agent;
	bool m_Initialized;

	public static IronSource Agent { get { return s_Agent ?? (s_Agent = new IronSource()); } }

	public void setConsent(bool consent) { Debug.Log("IronSource: setConsent " + consent); }
	public void setUserId(string userId) { Debug.Log("IronSource: setUserId " + userId); }

	public void init(string appKey, params string[] adUnits)
	{
		Debug.Log("IronSource: init " + appKey + " " + string.Join(",", adUnits));
		m_Initialized = true;
	}

	public bool isRewardedVideoAvailable()
	{
		Debug.Log("IronSource: isRewardedVideoAvailable " + m_Initialized);
		return m_Initialized;
	}

	/// <summary>Plays the video to its end at once, then raises onRewardedVideoAdRewardedEvent.</summary>
	public void showRewardedVideo(string placementName = "DefaultRewardedVideo")
	{
		Debug.Log("IronSource: showRewardedVideo " + placementName);
		if (!m_Initialized) { Debug.Log("IronSource: no video available"); return; }
		IronSourceEvents.RaiseRewarded(new IronSourcePlacement(placementName, "Virtual Item", 1));
	}

	public void onApplicationPause(bool isPaused) { Debug.Log("IronSource: onApplicationPause " + isPaused); }
}

public static class IronSourceAdUnits
{
	public const string REWARDED_VIDEO = "rewardedvideo";
}

public static class IronSourceEvents
{
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;

	internal static void RaiseRewarded(IronSourcePlacement placement) { onRewardedVideoAdRewardedEvent?.Invoke(placement); }
}

public class IronSourcePlacement
{
	string m_PlacementName, m_RewardName;
	int m_RewardAmount;

	public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
	{
		m_PlacementName = placementName;
		m_RewardName = rewardName;
		m_RewardAmount = rewardAmount;
	}

	public string getPlacementName() { return m_PlacementName; }
	public string getRewardName() { return m_RewardName; }
	public int getRewardAmount() { return m_RewardAmount; }
}
