/*
 * Slides an elevator stop's two door children apart and back together, with isOpen making repeat
 * calls do nothing. Awake caches the stop's world position and each door's local position. Open
 * sends the doors 1.97 units to each side and 0.5 units toward the camera over 1.5 s, and Close
 * returns them over 0.5 s.
 */
using UnityEngine;

public class ElevatorStop : MonoBehaviour, IClickable {
    
    GameObject doorL;
    GameObject doorR;
    Vector3 defPosition;
    Collider2D floorColl;
    Box box;
    public bool isOpen;
    Vector3 defPositionDR;
    Vector3 defPositionDL;
    public AudioClip audio_beep;

	void Awake ()
	{
        defPosition = transform.position;
        doorL = transform.Find("liftas_durys_L").gameObject;
        doorR = transform.Find("liftas_durys_R").gameObject;
        defPositionDR = doorR.transform.localPosition;
        defPositionDL = doorL.transform.localPosition;
    }

    public void Press(TouchInfo ti)
    {
    }

    public void Open()
    {
        if (isOpen)
            return;
            
        isOpen = true;
        // Stopping running tweens first keeps a half-finished close from fighting this open.
        iTween.Stop(doorL);
        iTween.Stop(doorR);
        iTween.MoveTo(doorL, defPosition + new Vector3(-1.97f, 0, -0.5f), 1.5f);
        iTween.MoveTo(doorR, defPosition + new Vector3(1.97f, 0, -0.5f), 1.5f);
    }

    public void Close()
    {
        if (!isOpen)
            return;
            
        isOpen = false;
        iTween.Stop(doorL);
        iTween.Stop(doorR);
        iTween.MoveTo(doorL, defPosition + defPositionDL, 0.5f);
        iTween.MoveTo(doorR, defPosition + defPositionDR, 0.5f);
    }

    public void Release(TouchInfo ti)
    {

    }
    
    public void ReleaseOutside(TouchInfo ti)
    {
        
    }
}
