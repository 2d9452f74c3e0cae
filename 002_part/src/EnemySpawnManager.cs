using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;
using static EnemySpawnManager;
/// <summary>
/// Spawns enemies by EnemyType into given positions and reports to whichever ArenaManager was last
/// set through SetNewArenaManager.
/// </summary>
public class EnemySpawnManager : MonoBehaviour
{
    /// <summary>
    /// STRUCTS START
    /// </summary>



    [System.Serializable]
    public struct EnemyPool //Since it is a struct, we can edit all values in the struct
    {
        public EnemyType enemyType; //The type of the enemy
        public GameObject enemyObj; //The gameobject of the enemy that needs to be spawned (i.e. in the pool)
        /// <summary>
        /// This is the pool size for the type, which caps how many of this enemy can exist from
        /// this entry.
        /// </summary>
        public int enemyAmount; // The amount of enemies that are spawned in

    }
    [System.Serializable]
    public struct SpawnEnemiesInfo //Information about spawning enemies
    {
        public List<Vector3> currentSpawnLocations; //The spawn locations
        public int amountToSpawn; //The amount of enemies that should spawn
        /// <summary>
        /// Counts every enemy tied to this entry across all waves, while amountToSpawn is per wave.
        /// </summary>
        public int totalAmountToSpawn; //The total amount of enemies tied to it (i.e. child gameobjects of this script)
        public float spawnDelay; //The spawn delay inbetween waves
        /// <summary>
        /// Runs against spawnDelay, and both are floats so they can take fractional delays.
        /// </summary>
        public float spawnDelayCounter; //counter to keep track of the spawndelay
        /// <summary>
        /// Must stay a valid index into the EnemyPool list, or the lookup for this type will fail.
        /// </summary>
        public int indexOfEnemyPoolList; //The index of the list where this enemy type is held
    }

    /// <summary>
    /// STRUCTS END
    /// </summary>


    /// <summary>
    /// ENUMS START
    /// </summary>
    /// 
    public enum EnemyType //Enum for the types of the enemies that spawn
    {
        turretEnemy,
        movingEnemy,
        /// <summary>
        /// This is a sentinel for no type, so new real types should be added before it.
        /// </summary>
        none
    }

    /// <summary>
    /// ENUMS END
    /// </summary>

    //Function that is being called when the player enters the arena box. Starts enemy spawn logic.
    public void SpawnWaveOfEnemies(EnemyType enemyType, List<Vector3> spawnLocations, int amount, float spawnDelay) { }
    /// <summary>
    /// Lets one spawn manager be reused by several arenas by swapping which arena it reports to.
    /// </summary>
    public void SetNewArenaManager(ArenaManager arenaManager) { }

    public void OnEnemyDied(GameObject gameObj) { }



}
