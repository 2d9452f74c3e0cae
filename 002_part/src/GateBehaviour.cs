using UnityEngine;

/// <summary>
/// The behaviour that goes on gates, making it so that they can open and close.
/// </summary>
public class GateBehaviour : MonoBehaviour
{

    /// <summary>
    /// Function that toggles between opening of the gate.
    /// </summary>
    public void ToggleGate() { }


}
