/*
 * Holds one public float, speed, editable in the Unity inspector.
 */
using UnityEngine;

public class testShot : MonoBehaviour
{
    public float speed;
}
