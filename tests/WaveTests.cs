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
        Assert.InRange(arm.transform.position.y, 0f, 0.05f);

        Host.PressKey(KeyCode.Space);
        Run(1.5f);
        Assert.InRange(arm.transform.position.y, -1.05f, -1f);
    }
}
