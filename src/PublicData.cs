/*
 * Computes shared static screen edges on Start by scaling a ±1.67 half-width by the screen's
 * aspect relative to 16:9.
 */
using UnityEngine;

public class PublicData : MonoBehaviour
{
    public static float leftEdge;
    public static float rightEdge;

    public static float screenRatio;
    // Use this for initialization
    void Start()
    {
        screenRatio = (Screen.width * 9f) / (Screen.height * 16f) ;
        rightEdge = 1.67f * screenRatio;
        leftEdge = -1.67f * screenRatio;
    }

}
