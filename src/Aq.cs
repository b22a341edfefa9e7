/*
 * On press, moves the particle emitter along x toward the touch, emits a burst and plays a sound.
 */
using UnityEngine;

public class Aq : MonoBehaviour,IClickable
{
    public ParticleSystem particle;
    public AudioClip tykst;

    public void Press(TouchInfo ti)
    {
        var x = ti.position.x - transform.position.x;
        // The horizontal offset is scaled by 0.7, e.g. a touch 2 units right puts the emitter 1.4
        // units right.
        particle.transform.localPosition = new Vector3(x * .7f, particle.transform.localPosition.y, particle.transform.localPosition.z);
        particle.Emit(30);
        Moving.PlaySound(tykst,1);
    }
    public void Release(TouchInfo ti)
    {

    }

    public void ReleaseOutside(TouchInfo ti)
    {

    }
}
