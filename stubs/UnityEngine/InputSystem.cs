// A plain stand-in for Unity's Input System (UnityEngine.InputSystem): the context that a
// PlayerInput hands to the action handlers. The host builds it with a phase and a value.
namespace UnityEngine.InputSystem
{
    public enum InputActionPhase { Started, Performed, Canceled }

    public class InputAction
    {
        public struct CallbackContext
        {
            readonly InputActionPhase phase;
            readonly float value;

            public CallbackContext(InputActionPhase phase, float value = 0)
            {
                this.phase = phase;
                this.value = value;
            }

            public bool started => phase == InputActionPhase.Started;
            public bool performed => phase == InputActionPhase.Performed;
            public bool canceled => phase == InputActionPhase.Canceled;
            public TValue ReadValue<TValue>() where TValue : struct => (TValue)(object)value;
        }
    }
}
