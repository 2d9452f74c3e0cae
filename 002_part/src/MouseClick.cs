/*
 * Holds one public float, rotationSpeed, editable in the Unity inspector.
 */
using UnityEngine;

public class MouseClick : MonoBehaviour
{
    public float rotationSpeed;
}
