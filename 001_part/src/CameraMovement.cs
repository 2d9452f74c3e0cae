/*
 * Moves the camera on the x and z axes only, toward the player plus an offset, at a speed that
 * grows with distance. While ShakeCamera is called each frame with shakeDuration above zero, it
 * also shifts the camera by a random shake. originalPos is the rest point the shake returns to,
 * and Update refreshes it only while no shake runs.
 */
using System;
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    private float timer = 0;
    [SerializeField] private Transform _playerTransform;
    [SerializeField] private Vector3 _playerOffset = Vector3.zero;
    [SerializeField] private float _cameraFollowSpeed = 5;
    [SerializeField] private float _maxDistanceNear = 0.25f;
    [SerializeField] private float _minDistanceToMove = 0.1f;
    private float decreaseFollow = 0.7f;
    public Transform camTransform;

    public float shakeDuration = 0f;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
    private Vector3 originalPos;

    private void Awake()
    {
        if (camTransform == null) {
           camTransform = GetComponent(typeof(Transform)) as Transform;
          }
    }

    void OnEnable() {
        // The shake offsets from this resting local position, which is captured whenever the
        // component is enabled, at Start, and after each follow step while no shake runs.
        originalPos = camTransform.localPosition;
    }


    private void Start()
    {
        if (_playerTransform == null)
        {
            _playerTransform = FindAnyObjectByType<PlayerMovement>().transform;
        }
        transform.position = _playerTransform.position + _playerOffset;
        originalPos = camTransform.localPosition;
    }

    private void Update()
    {
        if (timer > 50)
        {
            timer = 0;
        }
        
        timer += Time.deltaTime;
        
        var transformPosition = transform.position;
        var playerPosition = _playerTransform.position + _playerOffset;
        var distanceToPlayer = Vector3.Distance(transformPosition, playerPosition);

        if (distanceToPlayer <= _maxDistanceNear)
            return;
        // Speed scales with distance: at 2 units away with _cameraFollowSpeed 5, the step is 5
        // times 1.4, about 7 units per second along the direction.
        decreaseFollow = Vector3.Distance(transformPosition, playerPosition) * 0.7f;

        var directionToPlayer = playerPosition - transformPosition;
        directionToPlayer = directionToPlayer.normalized;
        // Zeroing y after normalizing keeps the height fixed, so when there is a height gap the
        // horizontal step is shorter than the full speed.
        directionToPlayer.y = 0;

        // Components of the unit direction at or below _minDistanceToMove are dropped, so a nearly
        // axis-aligned direction moves along that one axis only.
        if (Mathf.Abs(directionToPlayer.x) <= _minDistanceToMove)
            directionToPlayer.x = 0;
        if (Mathf.Abs(directionToPlayer.z) <= _minDistanceToMove)
            directionToPlayer.z = 0;
        
        transformPosition +=
            directionToPlayer * Time.deltaTime * _cameraFollowSpeed * decreaseFollow;

        transform.position = transformPosition;
        if (shakeDuration <= 0)
            originalPos = camTransform.localPosition;
    }

    public void ShakeCamera()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + UnityEngine.Random.insideUnitSphere * shakeAmount;

            // With decreaseFactor 1 and shakeDuration 0.5, the shake lasts about half a second of
            // calls, and the last call puts the camera back at originalPos.
            shakeDuration -= Time.deltaTime * decreaseFactor;
            if (shakeDuration <= 0)
                camTransform.localPosition = originalPos;
        }
        else
        {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }


}
