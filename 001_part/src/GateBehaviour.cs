/*
 * Moves a gate up and down between its starting height and the height of an underground marker.
 * ToggleGate plays the AudioSource on the object tagged gateOpen and starts a motion. Update then
 * raises a 0-to-1 counter and lerps only the y coordinate until the counter reaches 1, then flips
 * the direction for the next toggle. Toggles made while the gate is moving are ignored.
 */
using UnityEngine;

public class GateBehaviour : MonoBehaviour
{
    [SerializeField] private float _openingDuration = 3.0f;
    [SerializeField] private float _closingDuration = 1.5f;

    [SerializeField] private Transform _gateTransform;
    [SerializeField] private Transform _undergroundTransform;

    [SerializeField] private bool _startOpenend = false;
    private Vector3 _starterPos = Vector3.zero;

    private bool _isInMotion = false;
    private bool _isOpening = true;

    private float _gateMotionCounter = 0;

    // Start is called before the first frame update
    void Start()
    {
        _starterPos = _gateTransform.position;
        // Because _isOpening starts true, a gate set to start open sinks to the underground height
        // in its first seconds.
        if (_startOpenend)
        {
            _isOpening = true;
            ToggleGate();
        }
    }

    public void ToggleGate()
    {
        if(_isInMotion)
        {
            return;
        }

        GameObject.FindGameObjectWithTag("gateOpen").GetComponent<AudioSource>().Play();

        _isInMotion = true;
    }

    private void Update()
    {
        if (!_isInMotion)
        {
            return;
        }

        // change the position of the gate
        if (_isOpening == true)
        {
            UpdateGateInMotion(_openingDuration, _starterPos, _undergroundTransform.position);
        }
        else
        {
            UpdateGateInMotion(_closingDuration, _undergroundTransform.position, _starterPos);
        }

        if (_gateMotionCounter >= 1.0f)
        {
            _isInMotion = false;
            _gateMotionCounter = 0;
            _isOpening = !_isOpening; // swap bool
        }
    }

    private void UpdateGateInMotion(float duration, Vector3 starterPosition, Vector3 desiredPosition)
    {
        Vector3 newPos = _gateTransform.position;

        // With _openingDuration 3, after 1.5 s the counter is 0.5 and the gate is halfway down;
        // Lerp clamps at 1, so the last frame lands exactly on the target.
        _gateMotionCounter += Time.deltaTime / duration;

        newPos.y = Mathf.Lerp(starterPosition.y, desiredPosition.y, _gateMotionCounter);

        _gateTransform.position = newPos;
    }
}
