/*
 * Makes sure UI input has an EventSystem: on Awake, if none exists, it creates one with a
 * StandaloneInputModule forced active.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EventSystemChecker : UnityEngine.MonoBehaviour
{

    void Awake()
    {
        if (!UnityEngine.Object.FindObjectOfType<EventSystem>())
        {
            var esGO = new UnityEngine.GameObject("EventSystem");
            esGO.AddComponent<EventSystem>();
            esGO.AddComponent<StandaloneInputModule>().forceModuleActive = true;
        }
    }

}
