/*
 * Slides a drawer object between open and closed offsets from this transform on each press. It
 * plays the matching clip, enables only the collider for the new state, and activates the child
 * Box only when opening.
 */
using UnityEngine;

public class Drawer : MonoBehaviour,IClickable {
    public Vector3 openPosition;
    public Vector3 closePosition;
    public bool open=false;
    public GameObject drawer;
    public Collider2D closeColider;
    public Collider2D openColider;
    AudioSource sourse;
    public Box box;
    public AudioClip openAudio;
    public AudioClip closeAudio;
    void Start () {
        
        sourse = GetComponent<AudioSource>();
        box = GetComponentInChildren<Box>();
        setColliders();
    }
    void setColliders()
    {
        openColider.enabled = open;
        closeColider.enabled = !open;
    }
	void Update () {
		
	}
    public void Press(TouchInfo ti)
    {
        print("clik");
        if (open)
        {
            iTween.MoveTo(drawer, iTween.Hash(
            "position", transform.position + closePosition,
            "time", 0.7f, "onupdate", "Move", "onComplete", "Move"));
            sourse.PlayOneShot(closeAudio);
        }

        else
        {
            iTween.MoveTo(drawer, iTween.Hash(
            "position", transform.position + openPosition,
            "time", 1, "onupdate", "Move", "onComplete", "Move"));
            sourse.PlayOneShot(openAudio);
        }
        // Evaluated before the toggle, so the box becomes active when the drawer opens.
        box.SetActive(!open);
        open = !open;
        setColliders();
    }

    public void ReleaseOutside(TouchInfo ti)
    {
    }

    public void Release(TouchInfo ti)
    {
    }


    /// <summary>
    /// Inspector helper that flips the state at once, with no tween or sound and no change to the
    /// box.
    /// </summary>
    [AdvancedInspector.Inspect]
    public void Open()
    {
        if (open)
        {
            drawer.transform.position = transform.position + closePosition;
        }
        else
        {
            drawer.transform.position = transform.position + openPosition;
        }
        open = !open;
        setColliders();
    }
}
