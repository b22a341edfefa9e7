using UnityEngine;

/// <summary>
/// Persists across scenes and requests a full-screen video every 180 unscaled seconds.
/// </summary>
public class LimitAD : MonoBehaviour
{
    float lastTime;
    float CD = 180;
    // Start is called before the first frame update
    void Start()
    {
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
