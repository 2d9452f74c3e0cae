/*
 * Raises this gate toward y 0 while a wave is active and lowers it toward y -1 otherwise, moving
 * gateSpeed units per second.
 */
using UnityEngine;

public class LogicGate : MonoBehaviour
{
    public bool isWaveActive;
    public float gateSpeed;
    private EnemySpawnerLogic enemySpawnerLogic;
    void Start()
    {
        enemySpawnerLogic = FindAnyObjectByType<EnemySpawnerLogic>();
    }

    // Update is called once per frame
    void Update()
    {
        // The wave comes from the scene's EnemySpawnerLogic, when there is one.
        if (enemySpawnerLogic != null)
            isWaveActive = enemySpawnerLogic.isWaveActive;

        if (isWaveActive)
        {
            // The check happens before the step, so the last frame can overshoot the limit by up
            // to one step, for example about 0.03 with gateSpeed 2 at 60 frames per second.
            if (transform.position.y < 0)
            {
                Vector3 MovingGateArm = new Vector3(transform.position.x, transform.position.y + gateSpeed * Time.deltaTime, transform.position.z);
                transform.position = MovingGateArm;
            }
        }
        else
        {
            if (transform.position.y > -1)
            {
                Vector3 MovingGateArm = new Vector3(transform.position.x, transform.position.y - gateSpeed * Time.deltaTime, transform.position.z);
                transform.position = MovingGateArm;
            }
        }
    }
}
