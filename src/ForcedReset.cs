using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof(GUITexture))]

/// This script resets the level if you press the forced reset button.
public class ForcedReset : MonoBehaviour
{

    void Update()
    {
        // If ResetObject button was pressed
        if (CrossPlatformInputManager.GetButtonDown("ResetObject"))
        {
            // Reload the current scene
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name);
        }
    }

}
