/*
 * Makes a drum bounce and sound when pressed, but only while its Box holds no items. Each press
 * resets the scale and plays the clip, then tweens out to toScale and pos + toMove over 0.3 s and
 * back after a 0.3 s delay.
 */
using UnityEngine;

public class Drum : MonoBehaviour, IClickable
{
    public Box box;
    public AudioClip clip;
    public Vector3 toScale, toMove;
    private Vector3 pos;

    public void Press(TouchInfo ti)
    {
        if (box.list.Count == 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
            Moving.PlaySound(clip, 1.0f);
            iTween.ScaleTo(gameObject, iTween.Hash("scale", toScale, "time", 0.3f, "easetype", iTween.EaseType.easeInOutCirc));
            iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f, "delay", 0.3f, "easetype", iTween.EaseType.easeInOutCirc));
            iTween.MoveTo(gameObject, iTween.Hash("position", pos + toMove, "time", 0.3f, "easetype", iTween.EaseType.easeInOutCirc));
            iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", 0.3f, "delay", 0.3f, "easetype", iTween.EaseType.easeInOutCirc));
        }
    }

    public void Release(TouchInfo ti)
    {

    }

    public void ReleaseOutside(TouchInfo ti)
    {

    }

    // Use this for initialization
    void Start()
    {
        // Caching the start position makes every bounce return to the same spot, even when presses
        // overlap.
        pos = transform.position;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
