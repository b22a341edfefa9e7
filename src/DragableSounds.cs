/*
 * Plays optional pickup and looping drag sounds for the Dragable on the same object by subscribing
 * to its pickup and drop events. Pickup schedules each clip after its own delay, and both use one
 * shared AudioSource.
 */
using UnityEngine;

public class DragableSounds : MonoBehaviour {
    [Range(0, 1)]
    public float volume = 1;
    [Range(0, 2)]
    public float pitch = 1;
    /// <summary>
    /// When set, the pickup clip is not scheduled on pickup; PlayOnDelay is public and can be
    /// called instead.
    /// </summary>
    public bool playOnEvent;
    public AudioClip Pickup;
    public float PickupDelay;
    [Range(0, 1)]
    public float LoopVolume = 1;
    [Range(0, 2)]
    public float LoopPitch = 1;
    public AudioClip DragLoop;
    public float LoopDelay;
    public AudioSource sourse;
    Dragable drg;
	// Use this for initialization
	void Start () {
        drg = GetComponent<Dragable>();
        drg.OnThisPickedUp += Drg_OnThisPickedUp;
        drg.OnThisDroped += Drg_OnThisDroped;
        if(sourse==null) sourse =gameObject.AddComponent<AudioSource>();
	}

    private void Drg_OnThisDroped()
    {
        // Cancels only a loop still waiting to start; a scheduled pickup clip can still play after
        // the drop.
        CancelInvoke("PlayLoopOnDelay");
        sourse.Stop();
    }

    private void Drg_OnThisPickedUp()
    {
        if(Pickup != null && !playOnEvent)
        {
            Invoke("PlayOnDelay",PickupDelay);
        }
        if (DragLoop != null)
        {
            Invoke("PlayLoopOnDelay", LoopDelay);
            
        }
    }


    public void PlayOnDelay()
    {
        sourse.Stop();
        sourse.pitch = pitch;
        sourse.volume = volume;
        sourse.loop = false;
        sourse.PlayOneShot(Pickup);
    }
    
    void PlayLoopOnDelay()
    {
        sourse.Stop();
        sourse.pitch = LoopPitch;
        sourse.volume = LoopVolume;
        // Stop comes first, so a pickup clip still playing is cut off when the loop starts.
        sourse.loop = true;
        sourse.clip = DragLoop;
        sourse.Play();
    }

}
