using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps pools of pre-made, inactive enemies and releases them in timed waves. It tells the current
/// arena manager when no pooled enemy is active.
/// </summary>
public class EnemySpawnManager : MonoBehaviour
{
    [System.Serializable]
    public struct EnemyPool
    {
        public EnemyType enemyType;
        public GameObject enemyObj;
        public int enemyAmount;
    }

    public enum EnemyType
    {
        turretEnemy,
        movingEnemy,
        none
    }

    [System.Serializable]
    public struct SpawnEnemiesInfo
    {
        public List<Vector3> currentSpawnLocations;
        public int amountToSpawn; // current amount to spawn
        public int totalAmountToSpawn;
        public float spawnDelay;
        public float spawnDelayCounter;
        public int indexOfEnemyPoolList;
    }

    [SerializeField] private EnemyPool[] _enemyPools;
    [SerializeField] private Transform _playerTransform;
    private int _TotalActiveEnemies = 0;

    /// <summary>
    /// Each config pool is paired with its instances, in the same order as _enemyPools. An index
    /// here is the pool index used everywhere else.
    /// </summary>
    List<KeyValuePair<EnemyPool, List<GameObject>>> _enemyPoolList = new List<KeyValuePair<EnemyPool, List<GameObject>>>();
    /// <summary>
    /// Pending waves ticked in Update. A wave is dropped once its amountToSpawn drops below 0.
    /// </summary>
    List<SpawnEnemiesInfo> _spawnDataToGo = new List<SpawnEnemiesInfo>();
    List<int> _enemyPoolListUsedIndex = new List<int>();
    private ArenaManager _currentArenaManager;

    private void Start()
    {
        if (_enemyPools == null)
        {
            Debug.LogWarning("There is no _enemyPools");
            return;
        }

        if (_playerTransform == null)
        {
            _playerTransform = FindAnyObjectByType<PlayerMovement>().transform;
        }

        Vector3 enemyLocationStart = new Vector3(0, 0, 0);
        foreach (EnemyPool enemyPool in _enemyPools)
        {
            // generate the pools with enemies
            _enemyPoolList.Add(new KeyValuePair<EnemyPool, List<GameObject>>(enemyPool, new List<GameObject>()));

            for (int i = 0; i < _enemyPoolList.Last().Key.enemyAmount; i++)
            {
                // Instances start at the origin, subscribed to their death event. They are then
                // deactivated so the inactive-enemy search can pick them up.
                _enemyPoolList.Last().Value.Add(Instantiate(_enemyPoolList.Last().Key.enemyObj, enemyLocationStart, Quaternion.identity));
                _enemyPoolList.Last().Value.Last().GetComponent<EnemyHitDetection>()._onDiedEvent.AddListener(OnEnemyDied);
                _enemyPoolList.Last().Value.Last().SetActive(false);
            }
        }
    }

    // enemy type -  type of enemy to use -  
    // spawnLocations - locations to spawn it at with spawnDelay between sapwns
    // amount - how many to spawn  
    public void SpawnWaveOfEnemies(EnemyType enemyType, List<Vector3> spawnLocations, int amount, float spawnDelay)
    {
        // Takes the first pool of the type whose enemyAmount is at least amount. With none, the
        // wave is silently ignored.
        int poolIndex = _enemyPoolList.FindIndex(x => x.Key.enemyType == enemyType && !(x.Key.enemyAmount < amount));
        // correct type not found or no enough enemies exist for amount
        if (poolIndex == -1)
        {
            return;
        }

        SpawnEnemiesInfo spawnData;
        spawnData.currentSpawnLocations = spawnLocations;
        spawnData.spawnDelay = spawnDelay; // the spawnDelay
        spawnData.spawnDelayCounter = spawnDelay; // the spawnDelay counter
        // Stored as amount minus one, capped to the pool's last index. E.g. amount 5 in a pool of
        // 8 gives 4; amount 0 gives 0.
        spawnData.amountToSpawn = Mathf.Clamp(amount - 1, 0, _enemyPoolList[poolIndex].Value.Count - 1); // current amount being spawned
        spawnData.totalAmountToSpawn = spawnData.amountToSpawn;
        spawnData.indexOfEnemyPoolList = poolIndex; // index correlation to the enemy spawn pool

        _enemyPoolListUsedIndex.Add(poolIndex);
        _spawnDataToGo.Add(spawnData);
        
        // The first batch appears immediately; later batches follow after each spawnDelay.
        SpawnEnemiesOnLocation(_spawnDataToGo.Count - 1);
    }

    // dataIndex is the wave's index in _spawnDataToGo
    // lock the enemies to the wave's pool
    private void SpawnEnemiesOnLocation(int dataIndex)
    {
        // selected enemies to use
        List<GameObject> enemies = _enemyPoolList[_spawnDataToGo[dataIndex].indexOfEnemyPoolList].Value;
        int enemyIndex = enemies.FindIndex(x => x.activeSelf == false);
        if (enemyIndex == -1)
        {
            Debug.Log("ERROR no inactive enemies!");
            return;
        }

        // prepare the data to be used
        SpawnEnemiesInfo spawnData = _spawnDataToGo[dataIndex];
        // Places one enemy per location per call, each in the next inactive slot. It stops early
        // once the countdown drops below zero, no slot is inactive, or the next one is the pool's
        // last slot.
        foreach (Vector3 location in spawnData.currentSpawnLocations)
        {
            enemies[enemyIndex].transform.position = location;
            enemies[enemyIndex].SetActive(true);
            spawnData.amountToSpawn--;
            enemyIndex = enemies.FindIndex(x => x.activeSelf == false);
            _TotalActiveEnemies++;
            if (spawnData.amountToSpawn < 0 || enemyIndex == -1 || enemyIndex >= enemies.Count - 1)
            {
                // spawnData is a struct copy, so the decremented countdown must be written back to
                // the list.
                _spawnDataToGo[dataIndex] = spawnData; // update  the data to go stuff
                return;
            }
        }

        _spawnDataToGo[dataIndex] = spawnData; // update  the data to go stuff
        return;
    }

    // arena manager to report back to
    public void SetNewArenaManager(ArenaManager arenaManager) 
    {
        _currentArenaManager = arenaManager;
    }

    public void OnEnemyDied(GameObject gameObj)
    {
        _TotalActiveEnemies--;
        gameObj.SetActive(false);

        // check at the end, once no wave has enemies left to spawn
        if ((_TotalActiveEnemies <= 0 || _enemyPoolList.FindIndex(x => x.Value.FindIndex(y => y.activeSelf) != -1) == -1) && _spawnDataToGo.Count == 0)
        {
            // Needs SetNewArenaManager to have been called before any enemy dies.
            _currentArenaManager.EndArena();
            _TotalActiveEnemies = 0;
        }
    }

    private void Update()
    {
        if (_spawnDataToGo.Count == 0)
        {
            return;
        }

        // Each pending wave counts down its own delay independently.
        for (int i = 0; i < _spawnDataToGo.Count; i++)
        {
            SpawnEnemiesInfo spawnData = _spawnDataToGo[i];
            spawnData.spawnDelayCounter -= Time.deltaTime;
            if (spawnData.spawnDelayCounter <= 0)
            {
                SpawnEnemiesOnLocation(i);
                spawnData.spawnDelayCounter = spawnData.spawnDelay;
            }

            // SpawnEnemiesOnLocation stored the decremented amount in the list. Re-reading it
            // keeps the write below from restoring the old value.
            spawnData.amountToSpawn = _spawnDataToGo[i].amountToSpawn;
            _spawnDataToGo[i] = spawnData;
        }

        // Finished waves are removed after the loop, so the list is not changed while being
        // indexed.
        _spawnDataToGo.RemoveAll(x => x.amountToSpawn < 0);
    }
}
