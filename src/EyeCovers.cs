/*
 * Blinks a character's eyes by showing two cover children for 0.3 s at random intervals, and keeps
 * them shut while sleeping. isSleeping blocks both Blink and Open, so after Sleep(true) the covers
 * stay on until Sleep(false).
 */
using UnityEngine;

public class EyeCovers : MonoBehaviour {
    public Transform left_eye;
    public Transform right_eye;
    public bool isClosed = false;
    public bool isSleeping = false;
    // Use this for initialization
	void Start () {
        left_eye = transform.Find("eye_cover_l");
        right_eye = transform.Find("eye_cover_r");
        left_eye.gameObject.SetActive(false);
        right_eye.gameObject.SetActive(false);
        // Integer Range excludes its maximum, so the first blink comes after 1 to 4 s and then
        // repeats every 5 or 6 s, fixed at Start.
        InvokeRepeating("Blink", (float)Random.Range(1, 5), (float)Random.Range(5, 7));
	}


    public void Sleep(bool _isSleeping)
    {
        isSleeping = _isSleeping;
        if (isSleeping)
        {
            Close();
        }
        else
        {
            Open();
        }
    }

    public void Close()
    {
        CancelInvoke("Open");
        isClosed = true;
        left_eye.gameObject.SetActive(true);
        right_eye.gameObject.SetActive(true);
    }

    public void Open()
    {
        if (isSleeping) return;
        isClosed = false;
        left_eye.gameObject.SetActive(false);
        right_eye.gameObject.SetActive(false);
    }

    void Blink()
    {
        if (isSleeping) return;
        if(!isClosed){
            Close();
            Invoke("Open", 0.3f);
        }
    }

}
