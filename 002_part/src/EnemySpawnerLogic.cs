/*
 * Serialized spawner state: a wave flag, an enemy object, integer wave, range and counter fields,
 * and two Vector3 bounds.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UIElements;
using static EnemyController;

public class EnemySpawnerLogic : MonoBehaviour
{
    public bool isWaveActive;
    public GameObject Enemy;
    public int wave;
    public int ranRange;
    public int enemyCounter;
    public Vector3 botLeftSpawn;
    public Vector3 topRightSpawn;
}
