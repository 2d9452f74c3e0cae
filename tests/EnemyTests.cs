using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : Scene
{
    static GameObject Bullets()
    {
        var bullet = Host.Prefab("bullet");
        bullet.tag = "bullet";
        return bullet;
    }

    /// <summary>
    /// The gun fires from the enemy's own transform and copies a prefab tagged "bullet", so shots
    /// can be counted by tag.
    /// </summary>
    static T Gunner<T>(Vector3 position) where T : Component, new()
    {
        var enemy = Make<T>("enemy", position);
        enemy.gameObject.AddComponent<BubbleGunBehaviour>().Set("_spawnBulletSocket", enemy.transform).Set("_bulletGameObject", Bullets());
        return enemy;
    }

    [Fact]
    public void ThreeProjectileHitsKillAnEnemyEachTimeItComesBackWhileOtherContactsCostNothing()
    {
        var destroySound = Sound("enemyDestroy");
        var enemy = Make<EnemyHitDetection>("enemy");
        enemy.gameObject.AddComponent<Collider>();
        GameObject died = null;
        enemy._onDiedEvent.AddListener(gameObject => died = gameObject);
        var rock = Make<Collider>("rock", new Vector3(9, 0, 0)).gameObject;
        var shot = Make<Collider>("shot", new Vector3(-9, 0, 0)).gameObject;
        shot.layer = LayerMask.NameToLayer("Projectile");

        // Each contact moves the collider in for a frame and back out, so every pass is a new
        // entry: three rock hits, then two shots.
        foreach (var hit in new[] { rock, rock, rock, shot, shot })
        {
            var away = hit.transform.position;
            hit.transform.position = Vector3.zero;
            Run(0.02f);
            hit.transform.position = away;
            Run(0.02f);
        }
        Assert.True(enemy.gameObject.activeSelf);
        shot.transform.position = Vector3.zero;
        Run(0.02f);

        Assert.False(enemy.gameObject.activeSelf);
        Assert.Same(enemy.gameObject, died);
        Assert.True(destroySound.isPlaying);

        shot.transform.position = new Vector3(-9, 0, 0);
        enemy.gameObject.SetActive(true);
        Run(0.02f);
        shot.transform.position = Vector3.zero;
        Run(0.02f);
        // A single shot after reactivation leaves the enemy alive, so its hit count started again.
        Assert.True(enemy.gameObject.activeSelf);
    }

    [Fact]
    public void ATurretLooksAtThePlayerHorizontallyAndFiresAtItsGunsRate()
    {
        var player = new GameObject("player");
        player.transform.position = new Vector3(5, 3, 5);
        var turret = Gunner<EnemyController>(new Vector3(0, 0.5f, 0));
        turret.playerTargetLocation = player.transform;
        Run(1);

        // Player minus turret is (5, 2.5, 5); dropping y leaves (5, 0, 5), whose normalised x is
        // 0.707.
        Assert.Equal(0.707f, turret.transform.forward.x, 0.01f);
        Assert.Equal(0f, turret.transform.forward.y, 0.01f);
        // Fifty frames of 0.02 s are expected to fire four bullets.
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("bullet").Length);
    }

    [Fact]
    public void AChaserWalksToThePlayerAndFires()
    {
        var player = new GameObject("player");
        player.transform.position = new Vector3(0, 0, 10);
        var chaser = Gunner<MovingEnemyController>(Vector3.zero);
        chaser.gameObject.AddComponent<NavMeshAgent>().speed = 2;
        (chaser.player, chaser.playerTargetLocation) = (player.transform, player.transform);
        Run(1);

        // Agent speed 2 for one second puts the chaser about 2 along z, toward the player at z =
        // 10.
        Assert.Equal(2f, chaser.transform.position.z, 0.05f);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("bullet"));
    }
}
