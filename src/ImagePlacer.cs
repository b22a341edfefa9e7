using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the more-apps feed's images in a row each: the header's cover on this object, the first
/// howManyFunForAllApps apps after it in the "Fun for All" place, the rest in the other apps'
/// place. Tapping an image opens its URL.
/// </summary>
public class ImagePlacer : MonoBehaviour
{
    public List<Texture2D> imageList = new List<Texture2D>();
    public List<string> imageNames = new List<string>();
    public List<string> imageUrls = new List<string>();
    public int howManyFunForAllApps;

    public Transform funForAllPlace;
    public Transform otherAppsPlace;
    public float spacing = 1.5f;

    List<GameObject> drawn = new List<GameObject>();

    public void CleanDrawPlace()
    {
        foreach (GameObject image in drawn)
        {
            Destroy(image);
        }
        drawn.Clear();
        imageList.Clear();
        imageNames.Clear();
        imageUrls.Clear();
    }

    public void Redraw()
    {
        for (int i = 0; i < imageList.Count; i++)
        {
            Transform place = i == 0 ? transform : i <= howManyFunForAllApps ? funForAllPlace : otherAppsPlace;
            int column = i == 0 ? 0 : i <= howManyFunForAllApps ? i - 1 : i - 1 - howManyFunForAllApps;

            GameObject image = new GameObject(imageNames[i]);
            image.layer = gameObject.layer;
            image.transform.SetParent(place, false);
            image.transform.localPosition = new Vector3(column * spacing, 0, 0);
            Texture2D texture = imageList[i];
            image.AddComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            image.AddComponent<BoxCollider2D>().size = new Vector2(spacing, spacing);
            string url = imageUrls[i];
            image.AddComponent<Button>().OnRelease += delegate { Application.OpenURL(url); };
            drawn.Add(image);
        }
    }
}
