/*
 * Runs the bubble spawner, the growing bubble and a rotating gear together, then tests the growing
 * bubble's scaling and reset on their own.
 */
using UnityEngine;
using Xunit;

public class StaticFieldTests : Scene
{
    [Fact]
    public void TheManagerSpawnsABubbleEveryFiveSecondsThatFliesIntoTheGrowingBubbleAndFuses()
    {
        var fuse = Sound("fuse");
        Sound("pop");
        var grow = Make<growBubble>("grow", new Vector3(0, 0, 6));
        grow.gameObject.AddComponent<Collider>();
        var bubble = Host.Prefab("bubble");
        bubble.AddComponent<movement>().bubblesAbsorbed = 1;
        bubble.GetComponent<movement>().speed = 1;
        bubble.AddComponent<Collider>();
        var manager = Make<staticBubbleManager>("manager");
        manager.bubble = bubble;
        var fan = Make<gearrotation>("fan");
        fan.rotationspeed = 90;

        Run(5.1f);
        Assert.NotNull(Object.FindAnyObjectByType<movement>());
        // A bubble exists at 5.1 s; one second later it is gone and the fuse sound is playing.
        Run(1);
        Assert.Null(Object.FindAnyObjectByType<movement>());
        Assert.True(fuse.isPlaying);
        Run(4.2f);

        Assert.NotNull(Object.FindAnyObjectByType<movement>());
        // Total time is 5.1 + 1 + 4.2 = 10.3 s, and 90 degrees per second gives 927 degrees, which
        // wraps to 207.
        Assert.Equal(207f, fan.transform.rotation.eulerAngles.z, 0.5f);
    }

    [Fact]
    public void TheGrowingBubbleScalesByItsCountAndWrapsAfterEight()
    {
        var grow = Make<growBubble>("grow");
        foreach (var (count, scale) in new[] { (1, 0.25f), (3, 0.5f), (6, 1f) })
        {
            grow.bubblesAbsorbed = count;
            Run(0.02f);
            Assert.Equal(scale, grow.transform.localScale.x);
        }
        (grow.bubblesAbsorbed, grow.timer) = (7, 4.99f);
        Run(0.04f);

        Assert.Equal(0, grow.bubblesAbsorbed);
        Assert.Equal(0f, grow.transform.localScale.x);
    }
}
