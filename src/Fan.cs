using UnityEngine;

/// <summary>
/// Both methods are empty; this component has no behaviour.
/// </summary>
public class Fan : MonoBehaviour
{
    
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

}
