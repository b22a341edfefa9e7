using UnityEngine;

/// <summary>
/// Hides its object. The first time in a session this happens after 6 seconds; every later time it
/// happens at once.
/// </summary>
public class Closethis : MonoBehaviour
{
    /// <summary>
    /// Static, so the value lasts across scene loads until the app restarts.
    /// </summary>
    private static bool isShow = false;
    // Start is called before the first frame update
    void Start()
    {
        if (! isShow)
        {
            // Invoke finds the method by its name string, so renaming CLose silently stops the
            // delayed hide.
            Invoke("CLose", 6);
        }
        else
        {
            CLose();
        }
    }

    private void CLose()
    {
        gameObject.SetActive(false);
        isShow = true;
    }
}
