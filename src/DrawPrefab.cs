using UnityEngine;

public class DrawPrefab : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnSceneGUI()
    {
        // The ray is drawn one unit long, because ScreenPointToRay gives a normalized direction.
        Event e = Event.current;

        // This gives you a ray going from the mouse position into the scene 
        Ray mouseRay = Camera.current.ScreenPointToRay(e.mousePosition);

        // This is a useful function to make rays visible in the scene view, taking a start point, direction, colour and duration as parameters
        Debug.DrawRay(mouseRay.origin, mouseRay.direction, Color.blue, 10);
    }
}
