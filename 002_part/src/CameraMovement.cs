/*
 * Holds camera-shake settings (a camera transform, duration, amount and decrease factor) as
 * inspector fields and exposes one public shake method.
 */
using Unity.VisualScripting;
using UnityEngine;


public class CameraMovement : MonoBehaviour
{
    public Transform camTransform;
    public float shakeDuration;
    public float shakeAmount;
    public float decreaseFactor;
    public void ShakeCamera() { }

}
