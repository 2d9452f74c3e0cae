using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField] private float _movementSpeed = 20f;
    /// <summary>
    /// When true, both axes are flipped by multiplying with -1.
    /// </summary>
    [SerializeField] private bool _invertControlls = true;
    private int _movementModifier = 1;
    private float _forwardInputModifier = 0;
    private float _rightInputModifier = 0;
    CharacterController _characterController;
    private Vector3 mouseDirection;
    raycasting_script rayCasting_Script;

    // Input
    public void ForwardInput(InputAction.CallbackContext context)
    {
        _forwardInputModifier = context.ReadValue<float>();
    }

    public void RightInput(InputAction.CallbackContext context)
    {
        _rightInputModifier = context.ReadValue<float>();
    }
    /// <summary>
    /// On press, each axis moves toward the clicked world point by its sign only, so movement is
    /// straight or diagonal. The point is sampled once at press time. The signs are flipped with
    /// the controls, so Update's flip still walks toward the point.
    /// </summary>
    public void RightMouseInput(InputAction.CallbackContext context)
    {
        if (context.started)
        {
            mouseDirection = rayCasting_Script.worldPosition;
            Vector3 RayDirection = (mouseDirection - transform.position) * _movementModifier;
            // An exact zero offset leaves that axis at its previous value.
            if (RayDirection.x < 0.0f)
            {
                _rightInputModifier = -1.0f;
            }
            else if (RayDirection.x > 0.0f)
            {
                _rightInputModifier = 1.0f;
            }
            if (RayDirection.z > 0.0f)
            {
                _forwardInputModifier = 1.0f;
            }
            else if (RayDirection.z < 0.0f)
            {
                _forwardInputModifier = -1.0f;
            }
        }
        else if (context.canceled)
        {
            // Release clears both axes, including any held key input.
            _rightInputModifier = 0.0f;
            _forwardInputModifier = 0.0f;
        }
    }

    private void Start()
    {
        _characterController = GetComponent<CharacterController>();
        rayCasting_Script = GetComponent<raycasting_script>();

        if (_invertControlls)
        {
            _movementModifier = -1;
        }
    }




    // Update is called once per frame
    void Update()
    {

        // Normalizing keeps diagonal speed equal to straight speed: at 20 it moves 20 units/s in
        // any direction. Zero input stays zero.
        Vector3 movement = ((Vector3.forward * _movementModifier) * _forwardInputModifier + (Vector3.right * _movementModifier) * _rightInputModifier).normalized * Time.deltaTime * _movementSpeed;

        _characterController.Move(movement);

    }
}
