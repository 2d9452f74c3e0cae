/*
 * Holds a reference to a lifeLogic component and exposes a public popLife method.
 */
using UnityEngine;

public class triggerboxLogic : MonoBehaviour
{
    public lifeLogic target;

    public void popLife() { } 
}
