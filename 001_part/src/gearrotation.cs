/*
 * Spins this object about its local z axis at rotationspeed degrees per second.
 */
using UnityEngine;

public class gearrotation : MonoBehaviour
{
    public float rotationspeed;

    void Update()
    {
        transform.Rotate(0, 0, rotationspeed * Time.deltaTime);
    }
}
