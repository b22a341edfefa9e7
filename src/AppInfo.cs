/*
 * Serializable record of an app's name and operating system.
 */
using UnityEngine;

[System.Serializable]
public class AppInfo
{
    public string AppName;
    public string OS;
}
