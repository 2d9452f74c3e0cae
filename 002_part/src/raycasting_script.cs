using UnityEngine;

// script to handle what the bubblecaster hit.
// the raycast 'cast' distance is a set range
// and the direction is by where the player is aiming
// Currently implemented to only work with the main bubble.
// Does scalable damage from the armor to the main bubble.
public class raycasting_script : MonoBehaviour
{
	//vector of where the camera is.
	public Vector3 cameraRotation;

	//vector of the world.
	public Vector3 worldPosition;

}
