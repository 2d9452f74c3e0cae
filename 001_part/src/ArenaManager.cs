/*
 * Runs an arena as an ordered list of enemy spawn sets that it hands to EnemySpawnManager.
 * StartArea fires the start event, registers this arena with the spawn manager and spawns set 0 at
 * once. Update then spawns each later set after _delaySpawnPerWave seconds, one set per delay.
 * EndArena raises the end event only once the index has passed the last set, so it must come after
 * StartArea and the whole spawn sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ArenaManager : MonoBehaviour
{
    
    [System.Serializable]
    public struct SpawnSetEnemiesInfo
    {
        public Transform[] spawnPoints;
        public EnemySpawnManager.EnemyType enemyType;
        public int amountToSpawn;
        public int delayPerWaveSpawn;
        
        // Internal value to store the Transform values
        // Because that's what the function we're using needs.
        public List<Vector3> spawnPointsList;
    }
    [SerializeField] private SpawnSetEnemiesInfo[] _spawnSetEnemies;
    [SerializeField] private UnityEvent _startAreaEvent;
    [SerializeField] private UnityEvent _endAreaEvent;
    
    private EnemySpawnManager _enemySpawnManager;

    [SerializeField] private float _delaySpawnPerWave = 1f;
    private float _delayCounter = 0f;
    private int _currentSpawnIndex;
    
    private void Start()
    {
        _enemySpawnManager = FindAnyObjectByType<EnemySpawnManager>();

        if (_spawnSetEnemies == null)
            return;
                
        // Each loop variable is a copy of the struct, but the list inside it is a reference, so
        // Add reaches the list stored in the array. Positions are captured once here, so later
        // moves of the spawn Transforms are not seen.
        foreach (SpawnSetEnemiesInfo spawnInfo in _spawnSetEnemies)
        {
            foreach (Transform spawnPoint in spawnInfo.spawnPoints)
            {
                spawnInfo.spawnPointsList.Add(spawnPoint.position);
            }
        }
    }

    
    /// <summary>
    /// Example with three sets and a delay of 1: StartArea spawns set 0 and sets the index to 1.
    /// Update spawns set 1 one second later and set 2 a second after that. With the index at 3, the
    /// early return stops all further spawning.
    /// </summary>
    private void Update()
    {
        // Special handling for the first spawn.
        // When the player enters the area.
        if (_currentSpawnIndex < 1 || _currentSpawnIndex >= _spawnSetEnemies.Length)
            return;
        
        
        _delayCounter -= Time.deltaTime;
        if (_delayCounter > 0)
            return;

        _enemySpawnManager.SpawnWaveOfEnemies(
            _spawnSetEnemies[_currentSpawnIndex].enemyType,
            _spawnSetEnemies[_currentSpawnIndex].spawnPointsList,
            _spawnSetEnemies[_currentSpawnIndex].amountToSpawn,
            _spawnSetEnemies[_currentSpawnIndex].delayPerWaveSpawn);
        _currentSpawnIndex++;
        _delayCounter = _delaySpawnPerWave;
        
    }

    public void StartArea()
    {
        _startAreaEvent.Invoke();
        _enemySpawnManager.SetNewArenaManager(this);
        
        _enemySpawnManager.SpawnWaveOfEnemies(
            _spawnSetEnemies[_currentSpawnIndex].enemyType,
            _spawnSetEnemies[_currentSpawnIndex].spawnPointsList,
            _spawnSetEnemies[_currentSpawnIndex].amountToSpawn,
            _spawnSetEnemies[_currentSpawnIndex].delayPerWaveSpawn);
        _currentSpawnIndex++;
        _delayCounter = _delaySpawnPerWave;
    }

    /// <summary>
    /// Fires the end event once every set has spawned. The spawn index is not reset.
    /// </summary>
    public void EndArena()
    {
        if (_currentSpawnIndex < _spawnSetEnemies.Length)
            return;
        _endAreaEvent.Invoke();
    }
}
