/*
 * Checks lifeLogic's three hearts on a player. A trigger box takes a heart only for a collider
 * tagged player_bubble. After a hit the player is invincible for a while and its renderer
 * flickers, and losing the last heart restores all three at the spawn point.
 */
using UnityEngine;
using Xunit;

public class LifeTests : Scene
{
    static lifeLogic Lives(Vector3 spawn)
    {
        var player = Make<CharacterController>("player", new Vector3(5, 0, 5)).gameObject;
        var lives = player.AddComponent<lifeLogic>();
        (lives.life1, lives.life2, lives.life3, lives.player, lives.spawnLocation) = (new GameObject("1"), new GameObject("2"), new GameObject("3"), player, spawn);
        lives.meshRenerers = new[] { player.AddComponent<MeshRenderer>() };
        return lives;
    }

    [Fact]
    public void APlayerBubbleEnteringTheTriggerBoxTakesAHeartThenTheRendererFlickers()
    {
        var lives = Lives(Vector3.zero);
        var box = Make<triggerboxLogic>("box", new Vector3(5, 0, 5));
        box.target = lives;
        box.gameObject.AddComponent<Collider>().isTrigger = true;
        // An untagged collider inside the box must not cost a heart.
        Make<Collider>("plain", new Vector3(5, 0, 5));
        Run(0.1f);
        Assert.True(lives.life3.activeSelf);
        Make<Collider>("bubble", new Vector3(5, 0, 5)).gameObject.tag = "player_bubble";
        Run(0.02f);
        Assert.False(lives.life3.activeSelf);

        bool hidden = false;
        for (int frame = 0; frame < 50; frame++, Run(0.02f)) hidden |= !lives.meshRenerers[0].enabled;
        Assert.True(hidden);
        Run(1.1f);
        Assert.True(lives.meshRenerers[0].enabled);
    }

    [Fact]
    public void HitsWhileInvincibleCostNothingAndTheLastHeartRestoresAllAtTheSpawn()
    {
        var lives = Lives(new Vector3(0, 1, -3));
        Run(0.02f);
        lives.removeLife();
        // The second hit lands during invincibility, so life2 stays.
        lives.removeLife();
        Assert.True(lives.life2.activeSelf);
        Run(2.1f);
        lives.removeLife();
        Run(2.1f);
        Assert.False(lives.life2.activeSelf);
        // The last heart falls here, which restores all three and moves the player to the spawn
        // point.
        lives.removeLife();

        Assert.True(lives.life1.activeSelf && lives.life2.activeSelf && lives.life3.activeSelf);
        Assert.Equal(-3f, lives.player.transform.position.z);
        Assert.True(lives.player.GetComponent<CharacterController>().enabled);
        lives.removeLife();
        // Straight after the restore a hit counts at once, with no invincible window.
        Assert.False(lives.life3.activeSelf);
    }
}
