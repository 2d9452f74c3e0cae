/*
 * Builds a spawner with tagged enemy pools and an arena with spawn sets, then counts spawned
 * enemies by their pool's tag. The tests cover each set spawning its own type at its own points,
 * and a set larger than its points arriving over later delays. They also cover a pool smaller than
 * its set spawning nothing, the arena's start and end events, and a scene with nothing set up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static EnemySpawnManager;

public class EnemySpawnTests : Scene
{
    static EnemyPool Pool(EnemyType type, int amount)
    {
        var prefab = Host.Prefab(type.ToString());
        // Tagging the prefab with its type name lets Active find every spawned copy by tag.
        prefab.tag = type.ToString();
        prefab.AddComponent<EnemyHitDetection>();
        return new EnemyPool { enemyType = type, enemyObj = prefab, enemyAmount = amount };
    }

    static ArenaManager.SpawnSetEnemiesInfo Set(EnemyType type, int amount, int delay, params Vector3[] points) => new ArenaManager.SpawnSetEnemiesInfo
    {
        enemyType = type, amountToSpawn = amount, delayPerWaveSpawn = delay,
        spawnPoints = points.Select(point => new GameObject("point") { transform = { position = point } }.transform).ToArray(),
        spawnPointsList = new List<Vector3>(),
    };

    static ArenaManager Arena(EnemyPool[] pools, params ArenaManager.SpawnSetEnemiesInfo[] sets)
    {
        Make<EnemySpawnManager>("spawner").Set("_playerTransform", new GameObject("player").transform).Set("_enemyPools", pools);
        var arena = Make<ArenaManager>("arena").Set("_spawnSetEnemies", sets);
        Run(0.02f);
        return arena;
    }

    static GameObject[] Active(EnemyType type) => GameObject.FindGameObjectsWithTag(type.ToString());

    [Fact]
    public void EachWaveSpawnsItsOwnEnemiesAtItsOwnPoints()
    {
        var arena = Arena(new[] { Pool(EnemyType.turretEnemy, 3), Pool(EnemyType.movingEnemy, 5) },
            Set(EnemyType.movingEnemy, 4, 2, new Vector3(-5, 0, 0), new Vector3(5, 0, 0)),
            Set(EnemyType.turretEnemy, 2, 2, new Vector3(0, 0, 5), new Vector3(0, 0, -5)));

        arena.StartArea();
        Run(6);

        Assert.Equal(4, Active(EnemyType.movingEnemy).Length);
        Assert.All(Active(EnemyType.turretEnemy), turret => Assert.Equal(0f, turret.transform.position.x));
        Assert.Equal(2, Active(EnemyType.turretEnemy).Length);
    }

    [Fact]
    public void AWaveLargerThanItsPointsComesWholeOverSeveralDelaysWhileTooSmallAPoolSpawnsNothing()
    {
        Sound("enemyDestroy");
        var arena = Arena(new[] { Pool(EnemyType.turretEnemy, 4), Pool(EnemyType.movingEnemy, 3) },
            Set(EnemyType.turretEnemy, 4, 1, new Vector3(-5, 0, 0), new Vector3(5, 0, 0)),
            Set(EnemyType.movingEnemy, 4, 1, new Vector3(0, 0, 5)));

        arena.StartArea();
        // With two points, the first two of the four turrets appear straight from StartArea,
        // before any frame runs.
        Assert.Equal(2, Active(EnemyType.turretEnemy).Length);
        Kill(1);
        Run(0.9f);
        // One turret was killed and under a second has passed, so no new turret has come yet.
        Assert.Single(Active(EnemyType.turretEnemy));
        Run(3);

        // The other two of the four arrive over the next delays: the 1 left plus 2 makes 3.
        Assert.Equal(3, Active(EnemyType.turretEnemy).Length);
        // The moving pool holds 3, fewer than the 4 asked for, so none of that set spawns.
        Assert.Empty(Active(EnemyType.movingEnemy));
    }

    [Fact]
    public void AnArenaClosesSpawnsItsSetsInTurnAndOpensOnlyOnceAllHaveSpawnedAndNoneIsActive()
    {
        Sound("enemyDestroy");
        var arena = Arena(new[] { Pool(EnemyType.turretEnemy, 4) },
            Set(EnemyType.turretEnemy, 2, 1, new Vector3(-5, 0, 0), new Vector3(5, 0, 0)),
            Set(EnemyType.turretEnemy, 3, 1, new Vector3(0, 0, 5), new Vector3(0, 0, -5)));
        int started = 0, ended = 0;
        arena.Set("_startAreaEvent", Event(() => started++)).Set("_delaySpawnPerWave", 1f).Set("_endAreaEvent", Event(() => ended++));

        arena.StartArea();
        // The start event fires once, directly from StartArea.
        Assert.Equal(1, started);
        Run(0.1f);
        Kill(2);
        // Both turrets of the first set are dead, but the second set has not spawned yet, so the
        // arena stays shut.
        Assert.Equal(0, ended);
        Run(1);
        Kill(1);
        Assert.Equal(0, ended);
        Kill(1);
        // Two of the second set's three turrets have spawned and died, but the third is still due.
        Assert.Equal(0, ended);
        Run(1);
        Kill(1);
        // The last turret spawned after another second; its death leaves none active and none due.
        Assert.Equal(1, ended);
    }

    // The first `count` active turrets die as a third hit would kill them.
    static void Kill(int count)
    {
        var turrets = Active(EnemyType.turretEnemy);
        // Fails the test instead of killing fewer when too few turrets are active.
        Assert.True(turrets.Length >= count);
        foreach (var turret in turrets.Take(count)) turret.GetComponent<EnemyHitDetection>().Idied();
    }

    [Fact]
    public void NoPoolsNoSpawnSetsAndNoWaveSpawnerLeaveTheSceneRunning()
    {
        var manager = Make<EnemySpawnManager>("spawner");
        Make<ArenaManager>("arena");
        var arm = Make<LogicGate>("arm");
        arm.gateSpeed = 1;
        Run(0.1f);
        manager.SpawnWaveOfEnemies(EnemyType.turretEnemy, new List<Vector3> { Vector3.zero }, 1, 1);
        Run(1.1f);

        // SpawnWaveOfEnemies must return without throwing when nothing is set up, and the arm
        // having kept moving shows that frames still ran afterwards.
        Assert.InRange(arm.transform.position.y, -1.05f, -1f);
    }
}
