/*
 * Tilts a feeder and runs its particles while Trig keeps being called. The first call plays the
 * particles and rotates to 100 degrees, and each call resets a 0.1 s countdown. When Update runs
 * the countdown out, the feeder rotates back and the particles stop.
 */
using UnityEngine;

public class FeedFish : MonoBehaviour {
	float delay;
    public ParticleSystem particle;
    bool isOn;
	// Use this for initialization
	void Start () {
        particle.Stop();
	}
	
	// Update is called once per frame
	void Update () {

        if (delay > 0)
        {
            delay -= Time.deltaTime;
            if (delay <= 0)
            {
                delay = 0;
                iTween.RotateTo(gameObject, new Vector3(0, 0, 0), 0.8f);
                particle.Stop();
                isOn = false;
            }
        }
	}
    void Trig()
    {
        if (!isOn)
        {
            isOn = true;
            particle.Play();
            iTween.RotateTo(gameObject, new Vector3(0, 0, 100), 0.8f);
        }
        delay = 0.1f;
    }
}
