/*
 * Receives shoot input from the Unity Input System through one callback method.
 */
using UnityEngine;
using UnityEngine.InputSystem;


public class PlayerInteract : MonoBehaviour
{
    public void ShootInput(InputAction.CallbackContext context)
    {

    }
}
