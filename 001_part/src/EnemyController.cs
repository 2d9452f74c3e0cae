/*
 * Turns the enemy toward the player every frame and asks its BubbleGunBehaviour to shoot, leaving
 * the firing rate to the gun's cooldown. FixedUpdate casts a ray toward the player on the Player
 * layer, for debug drawing.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{

    public Transform playerTargetLocation;
    public float speed = 1.5f;
    public int shootDistance = 10;
    private Vector3 newDirection;
    private LayerMask layerMask;
    private BubbleGunBehaviour bubbleGunBehaviour;

    void Start()
    {
        layerMask = LayerMask.GetMask("Player");
        bubbleGunBehaviour = GetComponent<BubbleGunBehaviour>();
        if(playerTargetLocation == null)
        {
            playerTargetLocation = FindAnyObjectByType<PlayerMovement>().transform;
        }
    }

    
    void Update()
    {

        Vector3 directionToTarget = playerTargetLocation.position - transform.position;
        directionToTarget.z = 0;
        // The look target sits at height 0.5, so the enemy mainly turns about the vertical axis
        // instead of tilting toward the player's height.
        var lookRotationPosition = new Vector3(playerTargetLocation.position.x, 0.5f, playerTargetLocation.position.z);
        transform.LookAt(lookRotationPosition);
        bubbleGunBehaviour.ShootBubbleGun();

    }

    void FixedUpdate()
    {


        // The ray points from the enemy toward the player.
        if (Physics.Raycast(transform.position, playerTargetLocation.position - transform.position, shootDistance, layerMask, QueryTriggerInteraction.Collide))
        {
            Debug.DrawRay(transform.position , newDirection, Color.red);
        }
    }

}
