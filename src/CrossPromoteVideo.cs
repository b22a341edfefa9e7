using UnityEngine;
using System;

/// <summary>
/// The game's own cross-promotion video, the ad provider beside ironSource. It streams from
/// m_VideoUrl full screen and runs the finish action once the video has played to its end.
/// </summary>
public class CrossPromoteVideo : MonoBehaviour
{
	public static CrossPromoteVideo m_Instance;

	public string m_VideoUrl;

	Action m_FinishAction;

	void Awake()
	{
		m_Instance = this;
	}

	public void SetFinishAction(Action action)
	{
		m_FinishAction = action;
	}

	/// <summary>
	/// The video streams, so it is ready only while the device is online.
	/// </summary>
	public bool IsReady()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void Play()
	{
		if (IsReady())
		{
			// The game pauses while the movie plays; with hidden controls it cannot be skipped.
			Handheld.PlayFullScreenMovie(m_VideoUrl, Color.black, FullScreenMovieControlMode.Hidden);

			if (m_FinishAction != null)
			{
				m_FinishAction();
			}
		}
	}
}
