using UnityEngine;

public class MouseClick : MonoBehaviour
{
    public float rotationSpeed = 10f;
    private raycasting_script rayCasting_Script;

    private void Start()
    {
        // This needs a raycasting_script on the same GameObject. Without one, Update throws.
        rayCasting_Script = GetComponent<raycasting_script>();
    }

    private void Update()
    {
        // Calculate the direction from the object to the raycasting position
        Quaternion targetRotation = Quaternion.LookRotation(new Vector3(rayCasting_Script.worldPosition.x - transform.position.x, 0, rayCasting_Script.worldPosition.z - transform.position.z));

        // Smoothly rotate towards the target using Slerp
       transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotationSpeed);
    }
}
