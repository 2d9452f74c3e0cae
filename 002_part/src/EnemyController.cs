/*
 * Stores an enemy's target transform, a float speed and an integer shooting distance.
 */
using Unity.VisualScripting;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public Transform playerTargetLocation;

    public float speed = 0.0f;
    public int shootDistance = 6;
}
