/*
 * Turns finger 0's touches, or the left mouse button when no touches exist, into TouchInfo records
 * with world positions and sends them to 2D colliders as OnTouch messages. On Began, a point
 * raycast picks a collider, which dragObjects remembers for that finger. Later Moved, Stationary,
 * Ended and Canceled events for the finger go to that same collider wherever the pointer is. Ended
 * and Canceled remove the entry, and isTouching is true while any entry remains.
 */
using UnityEngine;
using System.Collections;

public class TouchManager : MonoBehaviour
{
    public Camera cameraInstance;
    /// <summary>
    /// Maps a fingerId (0 for touch, 10 for the mouse) to the Collider2D captured when that finger
    /// began.
    /// </summary>
    Hashtable dragObjects;
    public GameObject gizmo;
    public bool isTouching = false;


    // Use this for initialization
    void Start()
    {
        dragObjects = new Hashtable();
    }

    // Update is called once per frame
    void Update()
    {
        foreach (Touch touch in Input.touches){
            // Only fingerId 0 is processed; every other finger is ignored.
            if (touch.fingerId == 0)
            {
                TouchInfo touchInfo = new TouchInfo();
                touchInfo.create(touch.fingerId,this.cameraInstance.ScreenToWorldPoint (touch.position), touch.phase);
                HandleTouch(touchInfo);
            }
        }
        // GetMouseButton is also true on the press frame, so a click sends Began and then Moved in
        // the same frame.
        if (Input.touchCount == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                TouchInfo touchInfo = new TouchInfo();
				touchInfo.create(10, this.cameraInstance.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Began);
                HandleTouch(touchInfo);
            }
            if (Input.GetMouseButton(0))
            {
                TouchInfo touchInfo = new TouchInfo();
                touchInfo.create(10, this.cameraInstance.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Moved);
                HandleTouch(touchInfo);
            }
            if (Input.GetMouseButtonUp(0))
            {
                TouchInfo touchInfo = new TouchInfo();
                touchInfo.create(10, this.cameraInstance.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Ended);
                HandleTouch(touchInfo);
            }
        }
    }

    private void HandleTouch(TouchInfo touchInfo)
    {
        switch (touchInfo.phase)
        {
            case TouchPhase.Began:
                // A zero direction turns the cast into a point test at the touch position. Mask
                // 1024 is bit 10, so only colliders on layer 10 are hit.
                RaycastHit2D cols = Physics2D.Raycast(touchInfo.position, new Vector2(0.0f, 0.0f), 20.0f, 1024);
                // A collider already held by another pointer, or a pointer already holding
                // something, is not captured; the mouse and finger 0 cannot grab the same object.
                if (cols.collider && !dragObjects.ContainsValue(cols.collider) && !dragObjects.ContainsKey(touchInfo.fingerId))
                {
                    // Only Began events get position2D filled, with the exact hit point.
                    touchInfo.position2D = cols.point;
                    cols.collider.gameObject.SendMessage("OnTouch", touchInfo, SendMessageOptions.DontRequireReceiver);
					dragObjects.Add(touchInfo.fingerId, cols.collider);
                    isTouching = true;
                }
                break;
            case TouchPhase.Moved:
            case TouchPhase.Stationary:
                // The Hashtable indexer returns null for a missing key, so moves with no captured
                // collider are dropped.
                Collider2D col = (Collider2D)dragObjects[touchInfo.fingerId];
                if (col != null)
                {
                    col.gameObject.SendMessage("OnTouch", touchInfo, SendMessageOptions.DontRequireReceiver);
                }
                break;
            case TouchPhase.Ended:
            case TouchPhase.Canceled:
                Collider2D coll = (Collider2D)dragObjects[touchInfo.fingerId];
                if (dragObjects.ContainsKey(touchInfo.fingerId))
                {
					// The entry is removed and isTouching updated before the receiver gets Ended,
					// also when the held collider was destroyed meanwhile.
					dragObjects.Remove(touchInfo.fingerId);
					if(dragObjects.Count <= 0){
						isTouching = false;
				    }
                    if (coll != null) coll.gameObject.SendMessage("OnTouch", touchInfo, SendMessageOptions.DontRequireReceiver);
                }
                break;

            default:
                break;
        }
    }
}
