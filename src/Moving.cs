/*
 * Drives a four-floor side view from one persistent camera controller. Each LateUpdate it eases
 * the camera toward destPos, which is kept in pixel units (world units times cameraScale) and
 * negated, so the camera goes to -destPos / cameraScale. It then turns touches, or left-mouse
 * input when there are no touches, into TouchInfo objects and sends each through HandleTouch.
 * HandleTouch grabs a Dragable, presses an IClickable, or starts a camera pan whose release can
 * snap to another floor. GoToFloor, GotoPoint and the up/down buttons set currentFloorY = (3 -
 * floor) * step and derive destPos.y from it.
 */
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using AssemblyCSharp;
using Fhyzics;
using sochosdk;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Moving : MonoBehaviour
{
	public static Moving instance;

	/// <summary>
	/// Created in Awake; no code in this class reads it.
	/// </summary>
	public SortUtil sortUtil;

	public TouchManager hudtouchManager;

	/// <summary>
	/// Maps a finger id to the Collider2D that finger is dragging; a collider is held by at most
	/// one finger at a time.
	/// </summary>
	private Hashtable dragObjects;

	/// <summary>
	/// Maps a finger id to the collider of the IClickable it pressed, so that Ended can send either
	/// Release or ReleaseOutside.
	/// </summary>
	private Hashtable clickObjects;

	/// <summary>
	/// Vertical travel, in world units, that turns a pan into a vertical pan; a second offset of
	/// the same size is added back so the view does not jump.
	/// </summary>
	public float toStartVertical = 0.5f;

	/// <summary>
	/// Vertical travel, in world units, at release that is needed to change floor.
	/// </summary>
	public float toEndVertical = 1f;

	/// <summary>
	/// Screen position in pixels where the current pan started.
	/// </summary>
	public Vector3 startPos;

	/// <summary>
	/// Camera target in pixels, negated; the camera's world position is -(destPos + addVertical) /
	/// cameraScale.
	/// </summary>
	public Vector3 destPos;

	/// <summary>
	/// Floor index from 0 to 3; floor 0 has the largest currentFloorY.
	/// </summary>
	public int currentFloor;

	private bool movingVert;

	/// <summary>
	/// World-space offset of the current floor: (3 - currentFloor) * step, so floor 0 gives 20.4
	/// and floor 3 gives 0 when step is 6.8.
	/// </summary>
	public float currentFloorY;

	public float currentFloorId;

	/// <summary>
	/// Vertical distance between floors, in world units.
	/// </summary>
	public float step = 6.8f;

	/// <summary>
	/// Upper bound for currentFloorY after a swipe. At 13.6 this is floor 1.
	/// </summary>
	public float maximumV = 13.6f;

	/// <summary>
	/// Lower bound for currentFloorY after a swipe. The default of 0 is floor 3.
	/// </summary>
	public float minimumV;

	/// <summary>
	/// Bounds for the camera's world x, used to limit drag scrolling and to clamp destPos on
	/// release or GotoPoint.
	/// </summary>
	public float minimumH = -10.4f;

	public float maximumH;

	public Vector3 dragMove;

	public Camera cameraInstance;

	/// <summary>
	/// Pixels per world unit: pixelHeight / (2 * orthographicSize). For example, 1080 px at size 5
	/// gives 108.
	/// </summary>
	public float cameraScale = 1f;

	/// <summary>
	/// True while a finger is panning the camera. LateUpdate then snaps the camera to the target
	/// instead of smoothing toward it.
	/// </summary>
	public bool moving;

	public bool draging;

	public int dragCount;

	internal List<TouchInfo> touchesList = new List<TouchInfo>();

	internal List<Dragable> dragableMovingObjects = new List<Dragable>();

	public AudioSource commonAudioSource;

	public static AudioSource globalAudio;

	public Rect[] floorDimensions = new Rect[3];

	public Button upButton;

	public Button downButton;

	public Vector3 addVertical = default(Vector3);

	public GameObject CharsTable;

	/// <summary>
	/// 0 means idle. 1 means waiting out GoToFloor's delay, and input is ignored. 2 means the
	/// camera is travelling to a new floor; LateUpdate resets it to 0 once the camera y is within
	/// 0.1 of the target.
	/// </summary>
	public int ChangingFloor;

	public float MinXHouse;

	public float MaxXHouse = 10f;

	public bool alignToFloor = true;

	public bool ableMoveVert = true;

	public bool VerticalMovement = true;

	public float leveltime;

	public int levelState;

	public bool enableMovement = true;

	/// <summary>
	/// Room half the camera is in: 0 when camera x &lt; 8.5, otherwise 1. It starts at -1 so the
	/// first frame only records the room and does not report a change.
	/// </summary>
	public int left = -1;

	private Vector3 yVelocity = new Vector3(0f, 0f, 0f);

	public bool m_CameraEnable = true;

	private Collider2D coll;

	private Vector3 startHousePos;

	private float deltY;

	private float moveVerticalAdd;

	private Vector3 dp;

	private int startMoveFingerId;

	private float addY;

	private LiftasManager elevator;

	private int layerMask;

	/// <summary>
	/// Keeps the first instance as the singleton and destroys later ones. It caches the main camera
	/// and publishes commonAudioSource for the static PlaySound.
	/// </summary>
	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		sortUtil = new SortUtil();
		GameObject gameObject = GameObject.Find("Root/Main Camera");
		if ((bool)gameObject)
		{
			cameraInstance = gameObject.GetComponent<Camera>();
		}
		globalAudio = commonAudioSource;
	}

	/// <summary>
	/// Re-runs the Start setup to reposition on ApplicationModel.nextFloor, then moves the elevator
	/// to that floor.
	/// </summary>
	public void Restart()
	{
		Start();
		elevator.chageFloor(currentFloor);
		globalAudio = commonAudioSource;
	}

	private void Start()
	{
		// 5120 sets bits 10 and 12. After inversion the Began raycast hits every layer except
		// those two.
		layerMask = 5120;
		layerMask = ~layerMask;
		hudtouchManager = GameObject.Find("Root/Hud Camera").GetComponent<TouchManager>();
		base.transform.position = new Vector3(0f, 0f, 0f);
		GameObject gameObject = GameObject.Find("Root/Main Camera");
		if ((bool)gameObject)
		{
			cameraInstance = gameObject.GetComponent<Camera>();
		}
		dragObjects = new Hashtable();
		clickObjects = new Hashtable();
		dragMove = default(Vector3);
		elevator = GetComponentInChildren<LiftasManager>();
		// Must be computed before any destPos conversion below, because every pixel/world
		// conversion divides or multiplies by it.
		cameraScale = (float)cameraInstance.pixelHeight / (cameraInstance.orthographicSize * 2f);
		currentFloor = ApplicationModel.nextFloor;
		trackFloor(currentFloor);
		currentFloorY = (0f - (float)currentFloor + 3f) * step;
		destPos.y = currentFloorY * cameraScale;
		// Maps ApplicationModel.floorX into pixels. For example, floorX 2.4 gives (4.8 / 4.8) * 17
		// = 17, so the camera lands at x 17.
		destPos.x = (0f - (ApplicationModel.floorX + 2.4f) / 4.8f) * 17f * cameraScale;
		Vector3 position = -destPos / cameraScale;
		position.z = -10f;
		cameraInstance.transform.position = position;
		// Button lookup and subscription happen only when no button is assigned, so a Restart does
		// not subscribe the handlers twice.
		if (!upButton)
		{
			upButton = GameObject.Find("up_button").GetComponent<Button>();
			downButton = GameObject.Find("down_button").GetComponent<Button>();
			upButton.OnRelease += UpButton_OnRelease;
			downButton.OnRelease += DownButton_OnRelease;
		}
	}

	/// <summary>
	/// Sets volume on the one shared source, so the value also stays in effect for later sounds on
	/// that source.
	/// </summary>
	public static void PlaySound(AudioClip clip, float volume = 1f)
	{
		globalAudio.volume = volume;
		globalAudio.PlayOneShot(clip);
	}

	/// <summary>
	/// The loop always removes element 0, so it ends only if DropIt(true) removes that object from
	/// dragableMovingObjects.
	/// </summary>
	public void ReleaseAllObjects()
	{
		dragObjects.Clear();
		if (dragCount > 0)
		{
			while (dragableMovingObjects.Count > 0)
			{
				dragableMovingObjects[0].DropIt(true);
			}
		}
	}

	private void DownButton_OnRelease(TouchInfo touchInfo)//下一层按钮 下楼按钮
	{
		print("press DownButton_OnRelease");
        print("点击下一层按钮 弹出全屏视频");

        CytarenSdk.PlayFullVideoTime();

        if (CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            CytarenSdk.Instance.ShowCheatBigNativeBottom();
        }
        // The button handlers keep the target floor within 0 to 3 before calling GoToFloor.
        if (currentFloor - 1 > -1)
		{
			GoToFloor(currentFloor - 1);
		}
	}

	private void UpButton_OnRelease(TouchInfo touchInfo)//上一层按钮 上楼按钮
	{
		print("点击上一层按钮 弹出全屏视频");

        CytarenSdk.PlayFullVideoTime();

        if (CytarenSdk.Instance.CurrentSdkType != AdSdkType.ERSANSAN)
        {
            CytarenSdk.Instance.ShowCheatBigNativeBottom();
        }
        if (currentFloor + 1 < 4)
		{
			GoToFloor(currentFloor + 1);
		}
	}

	public TouchInfo GetTouchInfoById(int touchFingerId)
	{
		return touchesList.Find((TouchInfo x) => x.fingerId == touchFingerId);
	}

	/// <summary>
	/// Call after the orthographic size changes. It recomputes cameraScale and re-derives destPos
	/// from the current camera position so the camera does not jump.
	/// </summary>
	public void Zoom()
	{
		cameraScale = (float)cameraInstance.pixelHeight / (cameraInstance.orthographicSize * 2f);
		destPos = (-cameraInstance.transform.position) * cameraScale;
	}

	private void LateUpdate()
	{
		if (!(bool)cameraInstance)
		{
			return;
		}
		Vector3 zero = cameraInstance.transform.position;
		if (m_CameraEnable)
		{
			// Scrolling is allowed only while the camera is still inside the horizontal bounds in
			// the direction of movement.
			if (dragMove.x < 0f)
			{
				if (cameraInstance.transform.position.x <= maximumH)
				{
					destPos += dragMove * Time.deltaTime * cameraScale;
				}
			}
			if (dragMove.x > 0f)
			{
				if (cameraInstance.transform.position.x >= minimumH)
				{
					destPos += dragMove * Time.deltaTime * cameraScale;
				}
			}
			if (moving)
			{
				zero = -(destPos + addVertical) / cameraScale;
			}
			else
			{
				// Smooth time scales with frame time, so easing is stronger at low frame rates.
				zero = Vector3.SmoothDamp(cameraInstance.transform.position, -(destPos + addVertical) / cameraScale, ref yVelocity, 10f * Time.deltaTime);
			}
			zero.z = -10f;
			// Ends a tweened floor change once the camera y is within 0.1 world units of the
			// target.
			if (ChangingFloor == 2 && Mathf.Abs(cameraInstance.transform.position.y + destPos.y / cameraScale) < 0.1f)
			{
				cameraInstance.transform.position = destPos;
				ChangingFloor = 0;
			}
			cameraInstance.transform.position = zero;
		}
		// Keeps the character table following the camera, 6 units further along z.
		CharsTable.transform.position = zero + new Vector3(0f, 0f, 6f);
		touchesList.Clear();
		foreach (UnityEngine.Touch touch in Input.touches)
		{
			TouchInfo touchInfo = new TouchInfo();
			touchInfo.create(touch.fingerId, cameraInstance.ScreenToWorldPoint(touch.position), touch.phase);
			touchInfo.touchPosition = touch.position;
			HandleTouch(touchInfo);
			touchesList.Add(touchInfo);
		}
		// Mouse input stands in for finger 0 only when there are no real touches. A single frame
		// can yield both Began and Moved.
		if (Input.touchCount == 0)
		{
			if (Input.GetMouseButtonDown(0))
			{
				TouchInfo touchInfo2 = new TouchInfo();
				touchInfo2.create(0, cameraInstance.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Began);
				touchInfo2.touchPosition = Input.mousePosition;
				HandleTouch(touchInfo2);
				touchesList.Add(touchInfo2);
			}
			if (Input.GetMouseButton(0))
			{
				TouchInfo touchInfo3 = new TouchInfo();
				touchInfo3.create(0, cameraInstance.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Moved);
				touchInfo3.touchPosition = Input.mousePosition;
				HandleTouch(touchInfo3);
				touchesList.Add(touchInfo3);
			}
			if (Input.GetMouseButtonUp(0))
			{
				TouchInfo touchInfo4 = new TouchInfo();
				touchInfo4.create(0, cameraInstance.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Ended);
				touchInfo4.touchPosition = Input.mousePosition;
				HandleTouch(touchInfo4);
				touchesList.Add(touchInfo4);
			}
		}
		int num;
		if (zero.x < 8.5f)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num != left)
		{
			if (left > -1)
			{
				trackroom(num);
			}
			left = num;
		}
		leveltime += Time.deltaTime;
		// Logs the room once, 0.1 s after trackFloor resets leveltime and levelState.
		if (levelState == 0 && leveltime >= 0.1f)
		{
			levelState = 1;
			trackroom(left);
		}
	}

	private void trackroom(int left)
	{
		print("FLOOR TRACKED Floor_" + (currentFloor + 1) + "_" + left);
	}

	public void trackFloor(int gotToFloorId)
	{
		print("FLOOR>>" + gotToFloorId);
		leveltime = 0f;
		levelState = 0;
	}

	/// <summary>
	/// Registers a drag from code one frame late, after all Update and LateUpdate calls.
	/// Hashtable.Add throws if this finger already holds an object.
	/// </summary>
	public IEnumerator startMoveItem(GameObject gmo, Collider2D coll, TouchInfo ti)
	{
		//.WaitForEndOfFrame 这东西是在所有的 Update 函数 和 LateUpdate物体执行完毕后 才执行
		yield return new WaitForEndOfFrame();

		moving = false;
		draging = true;
		ti.position2D = gmo.transform.position;

		coll.gameObject.SendMessage("OnTouch", ti, SendMessageOptions.DontRequireReceiver);
		dragObjects.Add(ti.fingerId, coll);
		yield break;//用于终端当前这个Enumerator()
	}

	/// <summary>
	/// Input is dropped during a floor change and while the HUD holds a touch, save the lift of a
	/// finger that holds an object, so the object is let go.
	/// </summary>
	private void HandleTouch(TouchInfo touchInfo)
	{
		bool holding = touchInfo.phase == TouchPhase.Ended && dragObjects.ContainsKey(touchInfo.fingerId);
		// The Ended check on a held finger runs first, so a drop is never lost while input is
		// blocked.
		if ((!enableMovement || ChangingFloor > 0) && !holding)
		{
			return;
		}

		if (hudtouchManager.isTouching && !holding)
		{
			return;
		}
		switch (touchInfo.phase)
		{
		case TouchPhase.Began:
		{
			bool flag = true;
			RaycastHit2D raycastHit2D;
			// A zero direction makes this a point test at the touch position.
			raycastHit2D = Physics2D.Raycast(touchInfo.position, new Vector2(0f, 0f), 20f, layerMask);
				if ((bool)raycastHit2D.collider)
			{
				Dragable component = raycastHit2D.collider.gameObject.GetComponent<Dragable>();
				if (component != null)
				{
					draging = true;
					flag = false;
					// A collider that another finger already holds is not taken over, but the
					// touch still counts as a drag and does not start a pan.
					if (!dragObjects.ContainsValue(raycastHit2D.collider))
					{
						touchInfo.position2D = raycastHit2D.point;
						raycastHit2D.collider.gameObject.SendMessage("OnTouch", touchInfo, SendMessageOptions.DontRequireReceiver);
						dragObjects.Add(touchInfo.fingerId, raycastHit2D.collider);
					}
				}
				else
				{
					// Clears a click entry left over for this finger, so the Add below cannot
					// throw on a duplicate key.
					coll = (Collider2D)clickObjects[touchInfo.fingerId];
					if (coll != null)
					{
						clickObjects.Remove(touchInfo.fingerId);
					}

					IClickable component2 = raycastHit2D.collider.gameObject.GetComponent<IClickable>();
					if (component2 != null)
					{
						flag = false;
						component2.Press(touchInfo);
						clickObjects.Add(touchInfo.fingerId, raycastHit2D.collider);
					}
				}
			}
			// Nothing was grabbed or pressed, so this touch starts a camera pan.
			if (flag)
			{
				moving = true;
				// Non-zero when the camera has not yet reached its target y. A gap above 0.1 makes
				// the pan vertical from the start.
				addY = cameraInstance.transform.position.y + destPos.y / cameraScale;
				startPos = touchInfo.touchPosition;
				startHousePos = -cameraInstance.transform.position;
				startMoveFingerId = touchInfo.fingerId;
				// startPos was just set to this touch, so the difference is zero and destPos
				// equals the current camera position.
				destPos = startHousePos * cameraScale + touchInfo.touchPosition - startPos;
				if (Mathf.Abs(addY) > 0.1)
				{
					movingVert = true;
				}
			}
			break;
			}
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				if (VerticalMovement)
				{
					// Only the finger that started the pan moves the camera, and only while
					// nothing is being dragged.
					if (moving && dragCount == 0 && touchInfo.fingerId == startMoveFingerId)
					{
						if (alignToFloor)
						{
						dp = startHousePos * cameraScale + touchInfo.touchPosition - startPos;
						deltY = (touchInfo.touchPosition.y - startPos.y) / cameraScale;
							if (!movingVert && ableMoveVert)
							{
								// The threshold is added back with the opposite sign. A drag of
								// -0.6 world units becomes 0.5 * scale - 0.6 * scale, so the view
								// moves only 0.1.
								if (deltY < 0f - toStartVertical)
								{
									movingVert = true;
									moveVerticalAdd = toStartVertical;
								}
								else if (deltY > toStartVertical)
								{
									movingVert = true;
									moveVerticalAdd = 0f - toStartVertical;
								}
							}
							// A horizontal pan keeps y on the current floor. A vertical pan keeps
							// x at the camera's current x.
							if (!movingVert)
							{
								//如果不是垂直滑动
								dp.y = currentFloorY * cameraScale;
							}
							else
							{
							//如果是垂直滑动
							dp.y = dp.y + moveVerticalAdd * cameraScale;
							dp.x = (0f - cameraInstance.transform.position.x) * cameraScale;
							}
						}
						else
						{
							dp = startHousePos * cameraScale + touchInfo.touchPosition - startPos;
							deltY = (touchInfo.touchPosition.y - startPos.y) / cameraScale;
							if (!movingVert)
							{
								if (deltY < 0f - toStartVertical)
								{
									movingVert = true;
									moveVerticalAdd = toStartVertical;
								}
								else if (deltY > toStartVertical)
								{
									movingVert = true;
									moveVerticalAdd = 0f - toStartVertical;
								}
							}
							if (!movingVert)
							{
								dp.y = startHousePos.y * cameraScale;
							}
							else
							{
								dp.y = dp.y + moveVerticalAdd * cameraScale;
							}
							// In this branch x always stays at the camera's current x, and only y
							// follows the finger.
							dp.x = (0f - cameraInstance.transform.position.x) * cameraScale;
						}
						destPos = dp;
					}
					else
					{
					//如果用户按在一个可以拖动的对象上
					if (dragObjects == null)
						{
							print("Error" + dragObjects);
						}
						coll = (Collider2D)dragObjects[touchInfo.fingerId];
						if (coll != null)
						{
						coll.gameObject.SendMessage("OnTouch", touchInfo, SendMessageOptions.DontRequireReceiver);
						}
					}
				}
				else if (moving && touchInfo.fingerId == startMoveFingerId)
				{
				// With vertical movement off, the pan is horizontal only. It is clamped to
				// MinXHouse to MaxXHouse, and y stays on the current floor.
				dp = startHousePos * cameraScale + touchInfo.touchPosition - startPos;
					dp.y = currentFloorY * cameraScale;
					if (dp.x < MinXHouse * cameraScale)
					{
						dp.x = MinXHouse * cameraScale;
					}
					if (dp.x > MaxXHouse * cameraScale)
					{
						dp.x = MaxXHouse * cameraScale;
					}
					destPos = dp;
				}
				else
				{
					{
						if (dragObjects == null)
					{
						print("Error" + dragObjects);
					}
					coll = (Collider2D)dragObjects[touchInfo.fingerId];
					if (coll != null)
						{
							coll.gameObject.SendMessage("OnTouch", touchInfo, SendMessageOptions.DontRequireReceiver);
						}
					}
				}
				break;
			case TouchPhase.Ended:
				if (moving && startMoveFingerId == touchInfo.fingerId)
				{
					if (movingVert)
					{
						if (alignToFloor)
						{
							// Swiping up raises currentFloorY, which means a lower floor index.
							// For example, from floor 2 (6.8) it goes to 13.6, which is floor 1.
							if (deltY > toEndVertical)//往上滑动
							{
							currentFloorY += step;
								if (currentFloorY > maximumV)//超过最大值了
								{
								// Past the limit from a floor the buttons reach (floor 0), it stays.
								currentFloorY = Mathf.Max(maximumV, currentFloorY - step);
								}
								destPos.y = currentFloorY * cameraScale;
							}
							else if (deltY < 0f - toEndVertical)//往下滑动
							{
							currentFloorY -= step;
								if (currentFloorY < minimumV)//超过最小值了
								{
								currentFloorY = minimumV;
								}
								destPos.y = currentFloorY * cameraScale; 
							}
							else
							{
								destPos.y = currentFloorY * cameraScale;
							}
						// Converts back to an index. For example, 13.6 / 6.8 = 2, so the index is
						// 3 - 2 = 1. Buttons are hidden at floors 0 and 3.
						currentFloor = Mathf.RoundToInt(3f - currentFloorY / step);
						elevator.chageFloor(currentFloor);
						downButton.SetActive(currentFloor != 0);
						upButton.SetActive(currentFloor != 3);
					}
					}
					else if (alignToFloor)
					{
						destPos.y = currentFloorY  * cameraScale;
					}
					if (alignToFloor)
					{
					// Keeps the camera x within minimumH to maximumH; destPos holds the negated
					// pixel value.
					if (-destPos.x > maximumH*cameraScale)
					{
						destPos.x = -maximumH * cameraScale;
					}
					if (-destPos.x < minimumH*cameraScale)
					{
						destPos.x = -minimumH* cameraScale;
					}
					}
					movingVert = false;
					moving = false;
					moveVerticalAdd = 0f;
				}
				else
				{
					//结束拖动 移除 touchInfo.fingerId 
				coll = (Collider2D)dragObjects[touchInfo.fingerId];
					if (coll != null)
					{
						dragObjects.Remove(touchInfo.fingerId);
						coll.gameObject.SendMessage("OnTouch", touchInfo, SendMessageOptions.DontRequireReceiver);
						draging = false;
					}
				}
				dragMove.x = 0f;

			// This raycast uses no layer mask, unlike the one on Began.
			RaycastHit2D raycastHit2D2;
			raycastHit2D2 = Physics2D.Raycast(touchInfo.position, new Vector2(0f, 0f));
			 
				if ((bool)raycastHit2D2.collider)
			{

					if (raycastHit2D2.collider.gameObject.CompareTag("Over"))
					{
						// Acts only when the camera y stayed within 0.3 of where the pan began,
						// that is, when the release was not a vertical swipe.
						if (Mathf.Abs((-startHousePos - cameraInstance.transform.position).y) < 0.3f)
						{
							// Snaps the touch y to the nearest multiple of step. For example, y =
							// -10 gives floor(-6.6 / 6.8) = -1, so num2 = -6.8 and currentFloorY =
							// 6.8.
							float num2 = Mathf.Floor((touchInfo.position.y + step / 2f) / step) * step;
							UnityEngine.Object.FindObjectOfType<ZoomManager>().Zoom(convertParam: true, num2);
							currentFloorY = 0f - num2;
						}
					}
					else
					{
						IClickable component4 = raycastHit2D2.collider.gameObject.GetComponent<IClickable>();

						Collider2D collider2D = (Collider2D)clickObjects[touchInfo.fingerId];
						// Release goes only to the collider this finger pressed. If the finger is
						// lifted over another collider, ReleaseOutside goes to the pressed one
						// instead.
						if (collider2D == raycastHit2D2.collider)
						{
							component4.Release(touchInfo);
						}
						else if ((bool)collider2D)
						{
							IClickable component5 = collider2D.gameObject.GetComponent<IClickable>();
							if (component5 != null)
							{
								component5.ReleaseOutside(touchInfo);
							}
						}
					}
				}
				else
				{
					Collider2D collider2D2 = (Collider2D)clickObjects[touchInfo.fingerId];
					if (collider2D2 != null)
					{
						IClickable component6 = collider2D2.gameObject.GetComponent<IClickable>();
						component6.ReleaseOutside(touchInfo);
					}
				}
				clickObjects.Remove(touchInfo.fingerId);
				break;
			}
	}

	public void GotoPoint(Vector3 destination)
	{
		StartCoroutine(GotoPointDelay(destination, 0.5f));
	}

	public void GoUp()
	{
		GoToFloor(currentFloor + 1);
	}

	public void GoDown()
	{
		GoToFloor(currentFloor - 1);
	}

	/// <summary>
	/// Sets ChangingFloor to 2 straight away, so LateUpdate ends the change once the camera is near
	/// the new y. iTween moves the camera over 1 second.
	/// </summary>
	public void GoToFloorTween(int gotToFloorId)
	{
		ChangingFloor = 2;
		currentFloor = gotToFloorId;
		currentFloorY = (float)(3 - gotToFloorId) * step;
		destPos.y = currentFloorY * cameraScale;
		Vector3 vector = -destPos / cameraScale;
		vector.z = -10f;
		iTween.MoveTo(cameraInstance.gameObject, vector, 1f);
	}

	/// <summary>
	/// Unlike the button handlers, this does not check that gotToFloorId is between 0 and 3. It
	/// blocks input, and MoveOnDelay sets the new target after 0.5 s.
	/// </summary>
	public void GoToFloor(int gotToFloorId)
	{
        print("点击切换楼层 弹出全屏视频");
      
        CytarenSdk.PlayFullVideoTime();

        CytarenSdk.Instance.ShowCheatBannerBottom();

        trackFloor(gotToFloorId);
		ChangingFloor = 1;
		moving = false;
		int num = currentFloor;
		currentFloor = gotToFloorId;
		currentFloorY = (float)(3 - gotToFloorId) * step;
		enableMovement = false;
		elevator.CloseCurrentCabin();
		StartCoroutine(MoveOnDelay(currentFloorY * cameraScale, 0.5f, gotToFloorId));
		// Buttons are hidden at the end floors. Leaving an end floor shows the hidden button again
		// after 1 s, through Invoke by method name.
		if (currentFloor == 0)
		{
			downButton.SetActive(value: false);
		}
		else if (num == 0)
		{
			Invoke("EnableDownButton", 1f);
		}
		if (currentFloor == 3)
		{
			upButton.SetActive(value: false);
		}
		else if (num == 3)
		{
			Invoke("EnableUpButton", 1f);
		}
		CharsTable.GetComponent<CharacterSelect>().Close();
	}

	private void EnableDownButton()
	{
		downButton.SetActive(value: true);
	}

	private void EnableUpButton()
	{
		upButton.SetActive(value: true);
	}

	private IEnumerator MoveOnDelay(float ypos, float delay, int floorid)
	{
		yield return new WaitForSeconds(delay);
		ChangingFloor = 2;
		destPos.y = ypos;
		elevator.chageFloor(floorid);
		enableMovement = true;
		yield break;//用于终端当前这个Enumerator()
	}

	private IEnumerator GotoPointDelay(Vector3 destination, float delay)
	{
		yield return new WaitForSeconds(delay);
		// Rounds to the nearest floor offset. For example, y = -13.6 gives floor(-10.2 / 6.8) =
		// -2, so nextFloor = 2 and desty = 13.6.
		int nextFloor = -(int)Mathf.Floor((destination.y + step / 2f) / step);
		float desty = nextFloor * step;
		currentFloorY = nextFloor * step;
		destPos.x = (0f - destination.x) * cameraScale;
		destPos.y = desty * cameraScale;
		if ((0f - destPos.x) > maximumH * cameraScale)
		{
			destPos.x = (0f - maximumH) * cameraScale;
		}
		if ((0f - destPos.x) < minimumH * cameraScale)
		{
			destPos.x = (0f - minimumH) * cameraScale;
		}
		yield break;//用于终端当前这个Enumerator()
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Rect[] array = floorDimensions;
		for (int i = 0; i < array.Length; i++)
		{ 
			Rect rect2 = array[i];
			Gizmos.DrawWireCube(rect2.center + new Vector2(base.transform.position.x, base.transform.position.y), rect2.size);
		}
	}

	/// <summary>
	/// Returns the first floor rectangle that contains pos in x and y, or an all-zero Rect when
	/// none does.
	/// </summary>
	public Rect GetArea(Vector3 pos)
	{
		Rect[] array = floorDimensions;
		foreach (Rect result in array)
		{
			if (result.Contains(pos))
			{
				return result;
			}
		}
		return default(Rect);
	}

	internal float getFloorUnderPoint(Vector3 pos)
	{
		// Floor index under a world point. For example, y = -13.6 gives 3 + floor(-1.5) = 1. The
		// int is returned as a float.
		int num = 3 + (int)Mathf.Floor((pos.y + step / 2f) / step);
		return num;
	}

	/// <summary>
	/// Snaps the camera y to the nearest multiple of step, returns that world y, and sets
	/// currentFloorY to its negation as a side effect.
	/// </summary>
	internal float getFloorUnderView()
	{
		int num = (int)Mathf.Floor((cameraInstance.transform.position.y + step / 2f) / step);
		float result = num * step;
		currentFloorY = (0f - (float)num) * step;
		return result;
	}
}
