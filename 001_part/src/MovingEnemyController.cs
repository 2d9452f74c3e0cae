/*
 * Each frame sets the NavMesh agent's destination to the player's current position and calls
 * ShootBubbleGun on the same object, with no distance check here.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
public class MovingEnemyController : MonoBehaviour
{
	NavMeshAgent agent;
	public Transform player;
	public float shootDistance = 10;
	private BubbleGunBehaviour bubbleGunBehaviour;
	public Transform playerTargetLocation;

	private Vector3 newDirection;
	private LayerMask layerMask;

	public static event Action shoot;
    private void Start()
    {
		agent = GetComponent<NavMeshAgent>();
        // If no player is assigned, the first PlayerMovement in the scene is used;
        // playerTargetLocation falls back the same way.
        if (player == null)
        {
			player = FindAnyObjectByType<PlayerMovement>().transform;
		}
		layerMask = LayerMask.GetMask("Player");

		bubbleGunBehaviour = GetComponent<BubbleGunBehaviour>();
        if (playerTargetLocation == null)
        {
			playerTargetLocation = FindAnyObjectByType<PlayerMovement>().transform;
        }
	}
    private void Update()
	{
		agent.destination = player.position;

		bubbleGunBehaviour.ShootBubbleGun();
	}
}
