using UnityEngine;
public class raycasting_script : MonoBehaviour
{
    public Vector3 cameraRotation;
    public Vector3 worldPosition;

    private void Start()
    {

    }

    private void Update()
    {
        UpdateCameraRotation(ref cameraRotation);

        // Create a ray from the camera to the mouse position
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // Create a plane at the specified height, or use a void plane
        var plane = new Plane(Vector3.up, Vector3.zero);

        // Check for intersection with the void plane
        if (plane.Raycast(ray, out var distance))
        {
            // Get the point where the ray intersects the void plane
            worldPosition = ray.GetPoint(distance);
        }
    }
    
    private void UpdateCameraRotation(ref Vector3 currentRotation)
    {
        // Store the current rotation of the camera
        if (Camera.main != null)
            currentRotation = Camera.main.transform.rotation.eulerAngles;
        else
            Debug.LogWarning("Main Camera not found!");
    }
}
