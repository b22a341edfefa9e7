/*
 * Runs a washer cycle and shows a reward effect afterwards. StartWasher acts only while the doors
 * are closed. It loops the animation, disables the doors, starts the sound and particles, cleans
 * every Towel in the box and schedules StopWasher after 5.2 seconds. When the doors next open,
 * isWahedSmt tells whether the cycle had items; if it did, star particles show for 3 seconds with
 * the clean sound.
 */
using UnityEngine;

public class LoundryWasher : MonoBehaviour {

    public Animation thisAnimation;
    public AnimationClip animation_clip;
    public BoxDoors doors;
    public AudioSource thisAudio;
    public ParticleSystem particle;


    public Box box;

    public bool isOn;

    public ParticleSystem particleStars;
    /// <summary>
    /// Set by StartWasher when the box held anything and read on the next door opening.
    /// </summary>
    bool isWahedSmt;

    public AudioClip cleanSound;

	// Use this for initialization
	void Start () {

        doors.OnDoorsOpen += Doors_OnDoorsOpen;
	}

    private void Doors_OnDoorsOpen()
    {

        if (isWahedSmt)
        {
            ParticleSystem.EmissionModule emission = particleStars.emission;
            emission.enabled = true;
            Invoke("StopParticles", 3f);
            Moving.PlaySound(cleanSound, 1f);
        }
        // Cleared on every opening, so the stars appear once per cycle and never on later openings
        // without a new wash.
        isWahedSmt = false;
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void StartWasher()
    {
        if (!doors.isOpen)
        {
            thisAnimation.wrapMode = WrapMode.Loop;
            thisAnimation.Play(animation_clip.name);
            // The doors stay inactive for the whole cycle; StopWasher sets them active again.
            doors.active = false;
            isOn = true;
            Invoke("StopWasher", 5.2f);
            thisAudio.Play();
            ParticleSystem.EmissionModule emission = particle.emission;
            emission.enabled = true;

            // An empty box leaves the flag false, so no stars appear after washing nothing.
            if (box.list.Count > 0)
                isWahedSmt = true;

            foreach (Transform t in box.list)
            {
                // Box entries without a Towel component are skipped.
                Towel tmpTowel = t.GetComponent<Towel>();
                if (tmpTowel)
                    tmpTowel.Clean();
            }
        }
        
    }


    void StopWasher()
    {
        thisAnimation.wrapMode = WrapMode.Once;
        doors.active = true;
        thisAudio.Stop();
        ParticleSystem.EmissionModule emission = particle.emission;
        emission.enabled = false;
    }

    void StopParticles()
    {
        ParticleSystem.EmissionModule emission = particleStars.emission;
        emission.enabled = false;
    }

    public void CloseOpenDors()
    {
    }

    
}
