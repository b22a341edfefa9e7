using UnityEngine;

/// <summary>
/// The next-day gift window. StartScene saves PlayerPrefs "IsGet" = 1000 when the gift is taken;
/// it is read back here, so the gift is taken only once.
/// </summary>
public class NextDay_Gift_Manager : MonoBehaviour
{
	public GameObject GiftWindow;
	public Button GetButton;
	public Button CloseButton;
	public bool IsGet;

	void Awake()
	{
		IsGet = PlayerPrefs.GetInt("IsGet", 0) == 1000;
	}

	void Start()
	{
		GetButton.OnRelease += CloseWindow;
		CloseButton.OnRelease += CloseWindow;
	}

	public void OnNextDayButtonClclk()
	{
		if (!IsGet)
		{
			GiftWindow.SetActive(true);
		}
	}

	void CloseWindow(TouchInfo touchInfo)
	{
		GiftWindow.SetActive(false);
	}
}
