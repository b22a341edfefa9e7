/*
 * Keeps a started flag alongside Unity and recording callbacks that do no work, so the component
 * currently has no effect.
 */
using UnityEngine;

public class EveryPlayTest : MonoBehaviour {

    private bool started;
    // Use this for initialization
    void Start () {
    }

    void OnDestroy()
    {

    }

    public void RecordingStartedDelegate () {
    }

    public void RecordingStoppedDelegate () {
    }

    void Button_OnRelease (TouchInfo touchInfo){
    
    }

    void Update()
    {
        
    }
}
