/*
 * Drives the bubble component movement through the frame loop. A bubble made with a count and
 * speed flies along z, takes its size from its count, and pops with the "pop" sound when its death
 * timer ends. Touching bubbles merge into the larger count with "fuse", and the wall on layer 7
 * destroys the bubble it touches.
 */
using UnityEngine;
using Xunit;

public class BubbleTests : Scene
{
    static movement Bubble(int count, Vector3 position, float speed = 0)
    {
        var bubble = Make<movement>("bubble " + count, position);
        bubble.gameObject.AddComponent<Collider>();
        (bubble.bubblesAbsorbed, bubble.speed) = (count, speed);
        return bubble;
    }

    [Fact]
    public void ABubbleFliesAtItsSizeSpeedAndPopsAfterItsDeathTimer()
    {
        var pop = Sound("pop");
        var bubble = Bubble(2, Vector3.zero, 1);
        bubble.deathTimer = 1;
        Run(0.5f);
        Assert.Equal(2f, bubble.transform.position.z, 0.1f);
        Assert.Equal(1.5f, bubble.transform.localScale.x);
        Assert.False(pop.isPlaying);
        Run(0.6f);

        Assert.True(bubble == null);
        Assert.True(pop.isPlaying);
    }

    [Fact]
    public void TheLargerCountAbsorbsTheSmallerTheWallDestroysAndTheCountSetsTheSize()
    {
        var fuse = Sound("fuse");
        Sound("pop");
        var small = Bubble(3, Vector3.zero);
        // Half a unit apart with the default radius of 0.5, the two overlap, so 3 + 5 gives the 8
        // asserted below.
        var large = Bubble(5, new Vector3(0.5f, 0, 0));
        var walled = Bubble(2, new Vector3(20, 0, 0));
        Make<Collider>("wall", new Vector3(20.5f, 0, 0)).gameObject.layer = 7;
        var sizes = new[] { Bubble(1, new Vector3(40, 0, 0)), Bubble(4, new Vector3(50, 0, 0)), Bubble(5, new Vector3(60, 0, 0)), Bubble(9, new Vector3(70, 0, 0)) };
        Run(0.04f);

        Assert.True(small == null);
        Assert.Equal(8, large.bubblesAbsorbed);
        Assert.Equal(2.5f, large.transform.localScale.x);
        Assert.True(fuse.isPlaying);
        Assert.True(walled == null);
        // Counts 1, 4, 5 and 9 are expected to give scales 1, 1.5, 2.5 and 1.
        Assert.Equal(new[] { 1f, 1.5f, 2.5f, 1f }, System.Array.ConvertAll(sizes, bubble => bubble.transform.localScale.x));
    }
}
