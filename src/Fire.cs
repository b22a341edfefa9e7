/*
 * Animates fire flames that flicker around a size which shrinks over time and grows when items are
 * dropped into the Box. Each flame eases toward its base scale times a random factor times size,
 * and picks a new factor once it comes within 0.1 of that target.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

	public GameObject[] fires;
	private Vector3[] scales;
	private float[] nextscales;
	public float size=1;
	public Box box;
	public float maxSize = 1;
	// Use this for initialization
	void Start () {
		scales = new Vector3[fires.Length];
		nextscales = new float[fires.Length];
		for (int i=0; i<fires.Length; i++)
		{
			scales[i] = fires[i].transform.localScale;
			nextscales[i] = UnityEngine.Random.Range (0.8f, 1.2f);
		}
		box = GetComponent<Box>();
		box.OnItemDroped += new ItemMoved(box_OnItemDroped);
		box.destinationRotation = new Vector3(0, 0, UnityEngine.Random.Range (-30, 30));
	}

	void box_OnItemDroped (Dragable item)
	{
        print("drop");
		// Each drop adds 0.5, up to maxSize: from 0.6 the size would reach 1.1, so it is clamped
		// to the default maxSize of 1. The dropped item is then deactivated.
		size+=0.5f;
		if (size>maxSize) 
			size = maxSize;
		box.destinationRotation = new Vector3(0, 0, UnityEngine.Random.Range (-30, 30));
		item.active = false;
	}

	// Update is called once per frame
	void Update () {
		for (int i=0; i<fires.Length; i++)
		{
			fires[i].transform.localScale = Vector3.Lerp(fires[i].transform.localScale, scales[i] * nextscales[i] * size, Time.deltaTime*5);
			if ((fires[i].transform.localScale-scales[i] * nextscales[i] *size).magnitude<0.1f)
			{
				nextscales[i] = UnityEngine.Random.Range (0.7f, 1.3f);
			}
		}
		// Size decays by 0.05 per second while above 0.4, so a size of 1 shrinks to 0.4 in about
		// 12 seconds.
		if (size>0.4f)
		size-=Time.deltaTime*0.05f;
	}
}
