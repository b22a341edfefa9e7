/*
 * Lets any MonoBehaviour call prints(text), which logs text through Debug.Log.
 */
using UnityEngine;

public static class MonoBehaviorExtension
{
    public static void prints(this MonoBehaviour mb,string text)
    {
        Debug.Log(text);
    }
}
