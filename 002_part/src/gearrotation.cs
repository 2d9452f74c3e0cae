using UnityEngine;

//script that rotates the fanblades of the staticsGame presentation.
public class gearrotation : MonoBehaviour
{
    /// <summary>
    /// Speed of the fan blade rotation, set in the Inspector.
    /// </summary>
    public float rotationspeed;

}
