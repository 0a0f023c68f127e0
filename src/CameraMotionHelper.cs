/*
 * Holds an AnimationCurve set in the Inspector; Start and Update do nothing.
 */
using UnityEngine;

public class CameraMotionHelper : MonoBehaviour
{
    public AnimationCurve curve;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
