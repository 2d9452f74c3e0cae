using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
/// <summary>
/// Manages logic for individual arenas. Handles enabling and disabling logic grates based on where the player is. Also handles logic
/// for handling enemy spawning occurences and checking when the player has won.
/// </summary>
public class ArenaManager : MonoBehaviour
{
    
    /// <summary>
    /// Starts the arena. Called from ArenaTriggerBehaviour's when the player enters the trigger box.
    /// Spawns all enemies into the spawnpoints assigned to the script and locks all gates related to the arena.
    /// Also activates enemy spawners.
    /// </summary>
    public void StartArea() { }
    
    /// <summary>
    /// To be called from ArenaTriggerBehaviour when exiting the arena trigger box. Stops the armored gate logic and opens all blocks related
    /// to the arena, allowing the player to leave the arena.
    /// </summary>
    public void EndArena() { }

    
    /// <summary>
    /// Serializable so each spawn set can be filled in from the Inspector. One entry covers a
    /// single enemy type with its own spawn points.
    /// </summary>
    [System.Serializable]
    public struct SpawnSetEnemiesInfo {
        public Transform[] spawnPoints; //The spawnpoints of the enemies spawns
        public EnemySpawnManager.EnemyType enemyType; //The enemy type you want to spawn
        /// <summary>
        /// This is the total for the whole set, not a count per spawn point, so it can be larger
        /// than spawnPoints.Length.
        /// </summary>
        public int amountToSpawn; //The amount of enemies that should spawn in total
        /// <summary>
        /// Declared as an int, so only whole delays can be set, unlike the float spawnDelay in
        /// EnemySpawnManager.SpawnEnemiesInfo.
        /// </summary>
        public int delayPerWaveSpawn; //The delay inbetween spawns
        /// <summary>
        /// Holds positions rather than Transforms, matching the List&lt;Vector3&gt; that
        /// SpawnWaveOfEnemies takes.
        /// </summary>
        public List<Vector3> spawnPointsList; //Vector3 list for the spawn points. Used so that the field's spawn area isnt
                                              //cleared when all enemies are spawned in, since there arent as many spawnpoints as
                                              //there are enemies i.e. an array

    }

}
