/*
 * Invokes the Inspector-set gun event when a shoot input is performed, and at start stops the
 * Player and Projectile layers from colliding.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

public class PlayerInteract : MonoBehaviour
{
    [SerializeField] UnityEvent _gunEvent;

    public void ShootInput(InputAction.CallbackContext context)
    {
        if (context.performed && _gunEvent != null)
        {
            _gunEvent.Invoke();
        }
    }

    private void Start() {
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Projectile"), true);
    }
}
