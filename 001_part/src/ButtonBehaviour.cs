using UnityEngine;
using UnityEngine.Events;

public class ButtonBehaviour : MonoBehaviour
{
    [SerializeField] private float _surfacingDuration = 2f;
    [SerializeField] private float _submergingDuration = 1f;
    
    private Vector3 _starterPos = Vector3.zero;
    
    [SerializeField] UnityEvent _onActivateButtonEvent;

    [SerializeField] private Transform _buttonTransform;
    [SerializeField] private Transform _undergroundTransform;
    [SerializeField] private bool _startSubmerged;

    private bool _isInMotion = false;
    private bool _isSubmerged = false;
    private float _buttonMotionCounter;
    void Start()
    {
        // The position is captured once at Start. Later moves of the button transform do not
        // change the surfaced height.
        _starterPos = _buttonTransform.position;

        if (_startSubmerged)
        {
            _isSubmerged = false;
            // _isSubmerged is false, so the first motion runs from the start position down to
            // underground, and the flag then flips to true.
            ToggleButtonActive();
        }
    }

    /// <summary>
    /// This only starts a motion. The direction comes from _isSubmerged, and calls made while a
    /// motion is running are ignored.
    /// </summary>
    public void ToggleButtonActive()
    {
        if (_isInMotion)
            return;

        _isInMotion = true;
    }

    private void ButtonActivate()
    {
        _onActivateButtonEvent?.Invoke();
        GameObject.FindGameObjectWithTag("buttonClick").GetComponent<AudioSource>().Play();
    }
    
    // Update is called once per frame
    void Update()
    {
        if (!_isInMotion)
            return;
        
        if (_isSubmerged)
            UpdateButtonInMotion(_surfacingDuration, _undergroundTransform.position, _starterPos);
        else
            UpdateButtonInMotion(_submergingDuration, _starterPos, _undergroundTransform.position);

        // At 1 or more the motion is finished. The direction flips, so the next toggle reverses
        // it.
        if (_buttonMotionCounter >= 1)
        {
            _isInMotion = false;
            _buttonMotionCounter = 0;
            _isSubmerged = !_isSubmerged;
        }
    }

    private void UpdateButtonInMotion(float duration, Vector3 starterPosition, Vector3 desiredPosition)
    {
        var buttonPosition = _buttonTransform.position;
        
        // The counter goes from 0 to 1 over the given duration. Example: with a 2 s duration at 60
        // fps, each frame adds about 0.0083. Lerp clamps overshoot at the target.
        _buttonMotionCounter += Time.deltaTime / duration ;
        
        buttonPosition.y = Mathf.Lerp(starterPosition.y, desiredPosition.y, _buttonMotionCounter);
        
        _buttonTransform.position = buttonPosition;
    }

    private void OnTriggerEnter(Collider other)
    {
        var playerLayer = LayerMask.NameToLayer("Player");
        // The button only reacts when it is at rest and surfaced, so the event cannot fire again
        // until it has gone down and come back up.
        if (!_isInMotion && !_isSubmerged && other.gameObject.layer == playerLayer)
        {
            ToggleButtonActive();
            ButtonActivate();
            
        }
    }
}
