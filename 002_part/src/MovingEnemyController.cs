/*
 * Keeps references to the player and a player target location, plus a float shooting distance.
 */
using Unity.VisualScripting;
using UnityEngine;
using static UnityEngine.Rendering.DebugUI;

public class MovingEnemyController : MonoBehaviour
{
    public Transform player;
    public Transform playerTargetLocation;
    public float shootDistance;
    /// <summary>
    /// Because it is static, one subscriber list is shared by every instance of this class.
    /// </summary>
    public static event System.Action shoot;
}
