using UnityEngine;

/// <summary>
/// Persists across scenes and requests a full-screen video every 180 unscaled seconds.
/// </summary>
public class LimitAD : MonoBehaviour
{
    float lastTime;
    float CD = 180;
    static LimitAD instance;
    // Start is called before the first frame update
    void Start()
    {
        // A scene loaded again brings another copy: the first one is kept, and the copy is switched
        // off so that its Update does not run before Destroy takes it at the end of the frame.
        if (instance != null)
        {
            enabled = false;
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        // Unscaled time keeps counting while timeScale is 0. Since lastTime starts at 0, the first
        // request comes 180 seconds after launch.
        if(Time.unscaledTime - lastTime >= CD)
        {
            lastTime = Time.unscaledTime;
            CytarenSdk.PlayCheatFullVideo();
        }
    }
}
