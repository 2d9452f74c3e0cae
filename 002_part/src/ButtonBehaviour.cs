/*
 * Unity component exposing one public, parameterless method that other scripts or events can call.
 */
using UnityEngine;

public class ButtonBehaviour : MonoBehaviour
{
    public void ToggleButtonActive() { }
}
