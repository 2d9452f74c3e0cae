/*
 * Simulates Space presses against the enemy spawner and checks the logic gate arm's height and the
 * enemy-tagged objects after each press.
 */
using UnityEngine;
using Xunit;

public class WaveTests : Scene
{
    [Fact]
    public void TheLogicGateArmRisesWhileASpaceWaveIsActiveAndSinksWhenItIsCleared()
    {
        var spawner = Make<EnemySpawnerLogic>("spawner");
        spawner.Enemy = Host.Prefab("alien");
        var arm = Make<LogicGate>("arm", new Vector3(0, -1, 0));
        arm.gateSpeed = 1;
        Run(0.1f);

        Host.PressKey(KeyCode.Space);
        Run(1.5f);
        // With gate speed 1, the arm covers the one unit from -1 to 0 within the 1.5 s.
        Assert.InRange(arm.transform.position.y, 0f, 0.05f);

        Host.PressKey(KeyCode.Space);
        Run(1.5f);
        Assert.InRange(arm.transform.position.y, -1.05f, -1f);
    }

    [Fact]
    public void SpaceSummonsWaveNInsideTheCornerBoxAndSpaceAgainDestroysEveryEnemy()
    {
        var spawner = Make<EnemySpawnerLogic>("spawner");
        (spawner.Enemy, spawner.botLeftSpawn, spawner.topRightSpawn) = (Host.Prefab("alien"), new Vector3(-2, -3, 0), new Vector3(2, 3, 0));
        spawner.Enemy.tag = "enemy";
        var bystander = new GameObject("bystander") { tag = "enemy" };

        Host.PressKey(KeyCode.Space);
        Run(0.04f);
        // The two tagged objects are the bystander plus one alien from the first wave.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("enemy").Length);
        Host.PressKey(KeyCode.Space);
        Run(0.04f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
        // The clearing press destroys every enemy-tagged object, not only the ones that were
        // spawned.
        Assert.True(bystander == null);
        Host.PressKey(KeyCode.Space);
        Run(0.04f);

        var aliens = GameObject.FindGameObjectsWithTag("enemy");
        // The third press summons a wave of two, and their z must lie within the corners' y span
        // of -3 to 3.
        Assert.Equal(2, aliens.Length);
        Assert.All(aliens, alien => Assert.InRange(alien.transform.position.z, -3f, 3f));
        Assert.All(aliens, alien => Assert.InRange(alien.transform.position.x, -2f, 2f));
    }
}
