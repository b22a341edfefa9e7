/*
 * Keeps floors 1, 3 and 4 locked until the player has watched a set number of videos for each.
 * Remaining counts live in PlayerPrefs keys like "Floor3_Count", starting at the Inspector
 * defaults. Each button plays a video through CytarenSdk. The completion callback subtracts one
 * and refreshes the labels and lock objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyLockControl : MonoBehaviour {
	public GameObject lockFloorObj1;
	public GameObject lockFloorObj3;
	public GameObject lockFloorObj4;
	public int lockCounut1 = 10;
	public int lockCounut3 = 15;
	public int lockCounut4 = 20;
	public Text watchTimes1;
	public Text watchTimes3;
	public Text watchTimes4;
	public Button watchAd1;
	public Button watchAd3;
	public Button watchAd4;
	
	private void Awake()
	{
		watchAd1.onClick.AddListener(()=> {
			OnWatchAdBtnClick(1);
		}
		);
		watchAd3.onClick.AddListener(() => {
			OnWatchAdBtnClick(3);
		}
		);
		watchAd4.onClick.AddListener(() => {
			OnWatchAdBtnClick(4);
		}
	   );
	}

	// Use this for initialization
	void Start () {
		UpdateUI();
	}

	public void UpdateUI()
	{
		int count1 = PlayerPrefs.GetInt("Floor1_Count", lockCounut1);
		int count3 = PlayerPrefs.GetInt("Floor3_Count", lockCounut3);
		int count4 = PlayerPrefs.GetInt("Floor4_Count", lockCounut4);

		watchTimes1.text = count1.ToString();
		watchTimes3.text = count3.ToString();
		watchTimes4.text = count4.ToString();
		// A lock object is hidden once its count reaches zero or below.
		lockFloorObj1.SetActive(count1 > 0);
		lockFloorObj3.SetActive(count3 > 0);
		lockFloorObj4.SetActive(count4 > 0);
	}
	void OnWatchAdBtnClick(int floor)
	{

		print("解锁层");
      CytarenSdk.PlayVideo(()=> {

		  PlayerPrefs.SetInt("Floor"+floor + "_Count",
			  PlayerPrefs.GetInt("Floor" + floor + "_Count", floor == 1 ? lockCounut1 : floor == 3 ? lockCounut3 : lockCounut4) - 1);
		  UpdateUI();
	  });
	}
}
