using UnityEngine;
using Xunit;

public class GateTests : Scene
{
    [Fact]
    public void ToggledGateSlidesDownToItsMarkerAndPlaysGateOpen()
    {
        var open = Sound("gateOpen");
        var marker = new GameObject("underground");
        marker.transform.position = new Vector3(0, -3, 0);
        var gate = Make<GateBehaviour>("gate", new Vector3(0, 2, 0));
        gate.Set("_gateTransform", gate.transform).Set("_undergroundTransform", marker.transform);

        Run(0.1f);
        gate.ToggleGate();
        Assert.True(open.isPlaying);
        Run(3.1f);

        Assert.Equal(-3f, gate.transform.position.y, 3);
    }
}
