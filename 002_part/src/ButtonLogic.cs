using UnityEngine;
using static LogicGate;

/// <summary>
/// The behaviour that goes on buttons, making them able to move continously.
/// </summary>
public class ButtonLogic : MonoBehaviour
{

    /// <summary>
    /// A capsule collider is required here, so another collider type cannot be assigned to this
    /// field.
    /// </summary>
    public CapsuleCollider buttonCollide;

    //speed of the button as it moves.
    public float buttonPressSpeed;

    public Transform buttonLocation;
}
