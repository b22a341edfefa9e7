/*
 * Moves a box between four child stops found by name in Awake. chageFloor closes the current stop,
 * cancels any running move, plays the sound and tweens the box to the target stop's position over
 * 2 seconds. While the tween runs, iTween calls moveAll on this GameObject each update and calls
 * openCurrent when it finishes. openCurrent opens the new stop and gives the box its floor area
 * before reactivating it.
 */
using UnityEngine;

public class LiftasManager : MonoBehaviour {

    GameObject[] kabins;
    Box box;

    /// <summary>
    /// Index into kabins, so the start value 3 selects the child found as "Liftas 4"; any floor
    /// passed in must be 0 to 3.
    /// </summary>
    int currentFloor = 3;

    public AudioSource sourse;

    void Awake() {
        kabins = new GameObject[4];
        kabins[0] = transform.Find("Liftas 1").gameObject;
        kabins[1] = transform.Find("Liftas 2").gameObject;
        kabins[2] = transform.Find("Liftas 3").gameObject;
        kabins[3] = transform.Find("Liftas 4").gameObject;

        box = transform.Find("elevator_box").GetComponent<Box>();
    }
	// Use this for initialization
	void Start () {
        kabins[currentFloor].GetComponent<ElevatorStop>().Open();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void CloseCurrentCabin() {
        kabins[currentFloor].GetComponent<ElevatorStop>().Close();
    }

    public void chageFloor(int floor)
    {
        // Asking for the current floor does nothing, so the stop is not closed and no move or
        // sound starts.
        if (currentFloor == floor)
            return;
        kabins[currentFloor].GetComponent<ElevatorStop>().Close();


        currentFloor = floor;
        Vector3 v = kabins[currentFloor].transform.position;
        // Cancels a move still in progress, so a new request starts from wherever the box is now
        // and only the new tween reaches openCurrent.
        iTween.Stop(box.gameObject);
        sourse.Play();
       
        
        box.SetActive(false);
        // The onupdate and oncomplete targets are method names sent to this GameObject, so
        // renaming moveAll or openCurrent silently stops the box updating and the stop opening.
        iTween.MoveTo(box.gameObject, iTween.Hash("position", v, "time", 2, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "openCurrent", "oncompletetarget", gameObject,"onupdate","moveAll","onupdatetarget", gameObject ));

      
    }

    public void moveAll() {
        box.Move();
    }

    public void openCurrent() {
        kabins[currentFloor].GetComponent<ElevatorStop>().Open();

        // The floor area comes from the box's arrival position and is set before the box is
        // reactivated.
        Rect r = FindObjectOfType<Moving>().GetArea(box.gameObject.transform.position);
        box.SetFloor(r);
        box.SetActive(true);
    }


}
