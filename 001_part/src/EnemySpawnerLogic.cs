/*
 * Pressing Space toggles a wave. When no wave is active, it raises the wave number and spawns that
 * many Enemy copies. When a wave is active, it destroys every object tagged enemy. isWaveActive is
 * public state that LogicGate reads.
 */
using UnityEngine;

public class EnemySpawnerLogic : MonoBehaviour
{

    public bool isWaveActive;
    public GameObject Enemy;
    public int ranRange = 20;
    public int wave;
    public int enemyCounter;
    public Vector3 botLeftSpawn;
    public Vector3 topRightSpawn; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!isWaveActive)
            {
                wave++;
                SummonEnemies();
                isWaveActive = !isWaveActive;
            }
            else
            {
                DeleteEnemies();
                isWaveActive = !isWaveActive;
            }
        }
    }


    void DeleteEnemies()
    {
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag("enemy");
        foreach (GameObject alien in Enemies)
        {
            Destroy(alien);
        }
        enemyCounter = 0;
    }

    void SummonEnemies()
    {
        for (int i = 0; i < wave; i++)
        {
            GameObject alien = Instantiate(Enemy);
            // The x and y of the two corner vectors bound x and z, so on wave 3 three enemies land
            // at random points of that rectangle at height 0.
            Vector3 BotToTop = new Vector3(Random.Range(botLeftSpawn.x, topRightSpawn.x), 0, Random.Range(botLeftSpawn.y, topRightSpawn.y));
            alien.transform.position = BotToTop;
            enemyCounter++;
        }
    }
}
