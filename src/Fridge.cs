/*
 * Restocks a fridge's boxes with their starting items when the doors open on boxes that are all
 * empty. One second after Start, Setup copies every item in every box 100 units to the left as a
 * template and records that item's box. Restart clones each template back into place, adds it to
 * its box, reorganises and activates every box, and plays a sound with a one-second particle
 * burst.
 */
using UnityEngine;
using AdvancedInspector;

public class Fridge : MonoBehaviour {
    public BoxDoors boxdoors;
    public GameObject[] list;
    public Box[] parentBox;
    public ParticleSystem particles;
    public AudioClip startClip;
	// Use this for initialization
	void Start () {
        // Both arrays hold 30 entries, so the boxes may contain at most 30 items in all when Setup
        // runs.
        list = new GameObject[30];
        parentBox = new Box[30];
        boxdoors = GetComponent<BoxDoors>();
        Invoke("Setup", 1);
        boxdoors.OnDoorsOpen += new DoorsMoved(Boxdoors_OnDoorsOpen);
	}

    void Setup()
    {
        int num = 0;
        foreach (Box b in boxdoors.allboxes)
        {
            foreach (Transform t in b.list)
            {
                list[num] = Instantiate(t.gameObject, t.position - new Vector3(100, 0, 0), t.rotation) as GameObject;
                list[num].transform.parent = t.parent;
                parentBox[num] = t.GetComponent<Dragable>().holder as Box;
                num++;
            }
        }
    }

    void Boxdoors_OnDoorsOpen()
    {
        int num = 0;
        foreach (Box b in boxdoors.allboxes)
        {
            num += b.list.Count;
        }
        if (num == 0)
        {
            Restart();
        }
    }

    [Inspect]
    public void Restart()
    { 
        ParticleSystem.EmissionModule emission = particles.emission;
        emission.enabled = true;
        Moving.PlaySound(startClip, 1);
        Invoke("StopParticles", 1);
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i])
            {
                // The templates are kept, so each refill clones them again and the fridge can be
                // restocked any number of times.
                GameObject obj = Instantiate(list[i], list[i].transform.position + new Vector3(100, 0, 0), list[i].transform.rotation) as GameObject;
                Dragable d = obj.GetComponent<Dragable>();
                d.holder = parentBox[i];
                parentBox[i].list.Add(d.transform);
                d.transform.parent = parentBox[i].transform;
            }
        }
        foreach (Box b in boxdoors.allboxes)
        {
            b.Organise();
            b.SetActive(true);
        }
    }

    void StopParticles()
    {
        ParticleSystem.EmissionModule emission = particles.emission;
        emission.enabled = false;
    }

        // Update is called once per frame
        void Update ()
	{
	}
}
