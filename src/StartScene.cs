/*
 * Runs the start screen. On Start it shows the next-day gift button only while the gift is
 * unclaimed, attaches handlers to the buttons' OnRelease events, plays the intro clip and fades a
 * white overlay out. Play and close run the start clip forward or backward and rescale the locks.
 * A floor button stores the touch x and a floor index in ApplicationModel, then fades the overlay
 * back in. iTween's completion callback then loads PreloaderScene. iTween finds the fade callbacks
 * hideOverlay and LoadGame by name on this object, so renaming them stops the fades from finishing
 * their work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour
{
	public Animation animationC;
	public AnimationClip intro_clip;
	public AnimationClip start_clip;
	public Button playButton;
	public Button closeButton;


    #region Nextday
    public Button NextDay_Gift;
    public NextDay_Gift_Manager _NextDay_Gift_Manager;
    #endregion

    public ParticleSystem tydyUpButtonparticles;
	public Button floor1;
	public Button floor2;
	public Button floor3;
	public Button floor4;
	public GameObject ovelay;
    public GameObject[] m_Locks;
    public CustomPushNotificationOpen m_Notifications;

	void Start ()
    {

        //Nextday
        if (_NextDay_Gift_Manager.IsGet == true)
        {
            NextDay_Gift.gameObject.SetActive(false);
        }
        else
        {
            NextDay_Gift.gameObject.SetActive(true);
            NextDay_Gift.OnRelease += GiftButton_OnRelease;
        }

        // GetButton is subscribed either way, because GetButton_OnRelease checks IsGet itself.
        _NextDay_Gift_Manager.GetButton.OnRelease += GetButton_OnRelease;
        //Play
        animationC.Play (intro_clip.name);
		playButton.OnRelease += PlayButton_OnRelease;
		closeButton.OnRelease += CloseButton_OnRelease;
		floor1.OnRelease += Floor1_OnRelease;
		floor2.OnRelease += Floor2_OnRelease;
		floor3.OnRelease += Floor3_OnRelease;
		floor4.OnRelease += Floor4_OnRelease;
		ovelay.SetActive (true);
		iTween.ColorTo (ovelay, iTween.Hash ("color", new Color (1, 1, 1, 0), "time", 0.5F, "oncomplete", "hideOverlay", "oncompletetarget", gameObject));
		// Returning to the second screen, outside the iOS lite build, holds the start clip on its
		// last frame (normalizedTime 1, speed 0), so the screen shows at once without replaying
		// the clip.
		if (!GameData.instance.isIosLite && ApplicationModel.goto2ndScreen) 
		{
			animationC.wrapMode = WrapMode.Loop;
			animationC [start_clip.name].normalizedTime = 1;
			animationC [start_clip.name].speed = 0;
			animationC.Play (start_clip.name);
			AnimateLocks (0.7f);
		} 
		else 
		{
		
		}

		// A Moving object in the scene, if there is one, is parked at y = -20.
		Moving mv = FindObjectOfType<Moving> ();
		if (mv != null) {
			mv.transform.position = new Vector3 (0.0f, -20.0f, 0.0f); 
		} else {
		
		}
	}



	void tydyUpButton_OnRelease (TouchInfo touchInfo)
	{
		GameObject tempHouse = GameObject.Find ("House");
		DestroyObject (tempHouse);
		tydyUpButtonparticles.Emit (40);
		Invoke ("hideBut",0.1f);
	}

	void hideBut ()
	{
	}

	void hideOverlay ()
	{
		ovelay.SetActive (false);
	}

	void LoadGame ()
	{
		SceneManager.LoadScene ("PreloaderScene");
	}

    /// <summary>
    /// Each floor handler stores the touch x in floorX and passes a zero-based index: floor1 gives
    /// 0 and floor4 gives 3.
    /// </summary>
    private void Floor1_OnRelease(TouchInfo tInfo)
    {
		ApplicationModel.floorX = tInfo.position2D.x;
        LoadRooms(0);
    }

    private void Floor2_OnRelease(TouchInfo tInfo)
    {
		ApplicationModel.floorX = tInfo.position2D.x;
        LoadRooms(1);
    }

    private void Floor3_OnRelease(TouchInfo tInfo)
    {
		ApplicationModel.floorX = tInfo.position2D.x;
        LoadRooms(2);
    }

    private void Floor4_OnRelease(TouchInfo tInfo)
    {
		ApplicationModel.floorX = tInfo.position2D.x;
        LoadRooms(3);
    }

    private void LoadRooms(int id)
    {
        // nextFloor is set before the fade starts, so it already holds the index when
        // PreloaderScene loads.
        ApplicationModel.nextFloor = id;
        ovelay.SetActive(true);
        // The fade runs to opaque white over 0.5 s, and only its oncomplete callback loads the
        // next scene.
        iTween.ColorTo(ovelay, iTween.Hash("color", new Color(1, 1, 1, 1), "time", 0.5F, "oncomplete", "LoadGame", "oncompletetarget", gameObject));
    }

    private void CloseButton_OnRelease(TouchInfo tInfo)
    {
		// Starting at normalizedTime 1 with speed -1 plays the start clip from its end back to its
		// start, reversing what Play did; the locks are then shrunk to scale 0.
		animationC.wrapMode = WrapMode.Loop;
		animationC [start_clip.name].normalizedTime = 1;
		animationC [start_clip.name].speed = -1;
		animationC.Play (start_clip.name);
        Debug.Log("点击close按钮 弹出全屏视频");
        CytarenSdk.Instance.ShowCheatBannerBottom();
		CytarenSdk.PlayFullVideoTime();
		AnimateLocks (0);
    }

    #region NextDay
    private void GiftButton_OnRelease(TouchInfo tInfo)
    {
        _NextDay_Gift_Manager.OnNextDayButtonClclk();
    }
    private void GetButton_OnRelease(TouchInfo tInfo)
    {
        if (_NextDay_Gift_Manager.IsGet == true)
        {
            return;
        }
        // The reward is applied only inside the video callback. For i = 1 to 4, each
        // Floor{i}_Count key drops by one, and an unset key reads as 1, so it becomes 0; a stored
        // 3 becomes 2. The gift button and every lock are then hidden, and the flag is saved.
        CytarenSdk.PlayVideo(() => {
            for (int i = 1; i < 5; i++)
            {
                PlayerPrefs.SetInt("Floor" + i + "_Count", PlayerPrefs.GetInt("Floor" + i + "_Count", 1) - 1);
            }

            NextDay_Gift.gameObject.SetActive(false);

            for (int i = 0; i < m_Locks.Length; i++)
            {
                m_Locks[i].gameObject.SetActive(false);
            }

            PlayerPrefs.SetInt("IsGet", 1000);
            Debug.Log("获取完毕");
            _NextDay_Gift_Manager.IsGet = true;
            return;
        });
    }
   
    #endregion

    private void PlayButton_OnRelease(TouchInfo tInfo)
    {
        _NextDay_Gift_Manager.OnNextDayButtonClclk();
        Debug.Log("点击play按钮 弹出全屏视频");
        CytarenSdk.Instance.ShowCheatBannerBottom();
		CytarenSdk.PlayFullVideoTime();
        if (m_Notifications != null)
        {
            m_Notifications.CloseBanner();
        }
        // The iOS lite build skips the start animation and loads floor index 1 straight away with
        // floorX fixed at -2.2. Other builds play the start clip forward from its first frame.
        if (GameData.instance.isIosLite) {
			ApplicationModel.floorX = -2.2f;
			LoadRooms (1);
		} 
		else 
		{
			animationC [start_clip.name].normalizedTime = 0;
			animationC [start_clip.name].speed = 1;
			animationC.Play (start_clip.name);
		}
		// The locks grow to 0.7 in both branches.
		AnimateLocks (0.7f);
    }

    public void CloseWindows()
    {
		// Passing null is possible because CloseButton_OnRelease never reads its argument. Nothing
		// happens while the close button is inactive in the hierarchy.
		if (closeButton.gameObject.activeInHierarchy) {
			CloseButton_OnRelease (null);
		} else 
		{
		
		}
    }

	public void GotoNextWindow()
	{
		// Plays the start clip with whatever time and speed its state last held, so the direction
		// depends on whether Play or Close ran last.
		animationC.Play (start_clip.name);
	}

	IEnumerator LoadFirstRoom()
	{
		// As an iterator, this waits only when run with StartCoroutine; then it loads floor index
		// 1 after 1.2 s.
		yield return new WaitForSeconds(1.2f);
		LoadRooms(1);
	}

	void AnimateLocks (float size) 
	{
		for (int i = 0; i < m_Locks.Length; i++) 
		{
			// Each lock needs a TweenScale component. Its from value is taken from the current
			// scale and Reset is called before Play, so a tween that is interrupted continues
			// smoothly to the new uniform size.
			TweenScale ts = m_Locks[i].GetComponent<TweenScale> ();
			ts.from = ts.transform.localScale;
			ts.to = new Vector3 (size, size, size);
			ts.Reset ();
			ts.Play (true);
		}
	}
}
