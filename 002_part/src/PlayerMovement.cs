using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Each handler takes a CallbackContext, so they can be bound directly to Input System actions.
/// Forward and right movement come in as separate axes, and right mouse input is handled on its
/// own.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Reads inputs from the input system to know where it should move
    /// in the forward direction.
    /// </summary>
    /// <param name="context"> the context of the device,
    ///  which tells if the input is being used.</param>
    public void ForwardInput(InputAction.CallbackContext context) { }

    /// <summary>
    /// Reads inputs from the input system to know where it should move
    /// in the right direction.
    /// </summary>
    /// <param name="context"> the context of the device,
    ///  which tells if the input is being used.</param>
    public void RightInput(InputAction.CallbackContext context) { }

    /// <summary>
    /// Reads the right mouse input from the input system.
    /// </summary>
    /// <param name="context"> the context of the device,
    ///  which tells if the input is being used.</param>
    public void RightMouseInput(InputAction.CallbackContext context) { }

}
