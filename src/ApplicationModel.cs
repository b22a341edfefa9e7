/*
 * Static values shared across scenes: the next floor, a flag for the second screen and a floor x
 * position.
 */
using UnityEngine;

public class ApplicationModel : MonoBehaviour
{
    public static int nextFloor;
    public static bool goto2ndScreen;
    public static float floorX = 0;
}
