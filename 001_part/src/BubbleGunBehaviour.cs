/*
 * Spawns a bullet prefab at a socket, at most one shot per cooldown, whenever
 * MovingEnemyController.shoot fires while enabled or ShootBubbleGun is called directly.
 */
using UnityEngine;

public class BubbleGunBehaviour : MonoBehaviour
{

    [SerializeField] private Transform _spawnBulletSocket;
    [SerializeField] private GameObject _bulletGameObject;

    [SerializeField] private float _bulletSpawnCooldown = 0.25f;
    private float _bulletSpawnCooldownCounter;

    private void OnEnable()
    {
        MovingEnemyController.shoot += ShootBubbleGun;
    }

    private void OnDisable()
    {
        MovingEnemyController.shoot -= ShootBubbleGun;
    }

    void Start()
    {
        
    }
    
    public void ShootBubbleGun()
    {
        if (_bulletSpawnCooldownCounter > 0)
            return;

        // The socket's x and z are kept, but the bullet always starts at height 1.
        Vector3 bulletSpawnPos = new Vector3(_spawnBulletSocket.position.x, 1, _spawnBulletSocket.position.z);
        
        Instantiate(_bulletGameObject, bulletSpawnPos, _spawnBulletSocket.rotation);

        Debug.Log("Pew!");
        
        _bulletSpawnCooldownCounter = _bulletSpawnCooldown;
    }
    
    private void Update()
    {
         // The counter keeps falling below zero between shots, and any value at or below zero lets
         // the next call fire.
         _bulletSpawnCooldownCounter -= Time.deltaTime;
    }
}
