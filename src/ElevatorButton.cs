/*
 * Acts as an elevator call button: a press shrinks the parent sprite to 90%. A release over the
 * button restores the size, plays its AudioSource and calls GoUp or GoDown on the parent Moving
 * according to goUp, while a release outside only restores the size.
 */
using UnityEngine;

public class ElevatorButton : MonoBehaviour, IClickable {
	private Moving moving;
    public bool goUp = true;
    private SpriteRenderer render;
    AudioSource sourse;
	// Use this for initialization
	void Start () {
        sourse = GetComponent<AudioSource>();
        moving = GetComponentInParent<Moving>();
        render = GetComponentInParent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Press(TouchInfo ti)
    {
        render.transform.localScale = new Vector3(0.9f, 0.9f, 1);
    }


	public void Release (TouchInfo ti)
	{
        render.transform.localScale = new Vector3(1, 1, 1);
        sourse.Play();
        if (goUp)
            moving.GoUp();
        else
            moving.GoDown();
	}

    public void ReleaseOutside(TouchInfo ti)
    {
        render.transform.localScale = new Vector3(1, 1, 1);
    }
}
