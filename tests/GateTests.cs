/*
 * Checks a gate that slides between its start and an underground marker, plus two kinds of button.
 * A pressure button sinks and raises its event when a Player collider enters its trigger. A step
 * button lowers while a player stands on it and rises when the player leaves. Moves play their
 * tagged sound, and input that arrives while a part is moving is ignored.
 */
using UnityEngine;
using Xunit;

public class GateAndButtonTests : Scene
{
    static GateBehaviour Gate()
    {
        var marker = new GameObject("underground");
        marker.transform.position = new Vector3(0, -3, 0);
        var gate = Make<GateBehaviour>("gate", new Vector3(0, 2, 0));
        // The gate moves its own transform, from y = 2 down to the marker at y = -3.
        return gate.Set("_gateTransform", gate.transform).Set("_undergroundTransform", marker.transform);
    }

    [Fact]
    public void ToggledGateSlidesDownToItsMarkerAndPlaysGateOpen()
    {
        var open = Sound("gateOpen");
        var gate = Gate();
        Run(0.1f);
        gate.ToggleGate();
        Assert.True(open.isPlaying);
        Run(3.1f);

        Assert.Equal(-3f, gate.transform.position.y, 3);
    }

    [Fact]
    public void AGateIgnoresTogglesWhileMovingAndGoesBackUpOnTheNext()
    {
        var open = Sound("gateOpen");
        // The short clip ends within a frame, so a later isPlaying shows whether a toggle started
        // it again.
        open.clipLength = 0.01f;
        var gate = Gate();
        Run(0.1f);
        gate.ToggleGate();
        Run(1);
        gate.ToggleGate();
        // The toggle during the slide played no sound, so it was ignored.
        Assert.False(open.isPlaying);
        Run(2.1f);
        Assert.Equal(-3f, gate.transform.position.y, 3);

        gate.ToggleGate();
        Run(1.6f);
        // The gate is back at its start height, 5 above the marker.
        Assert.Equal(2f, gate.transform.position.y, 3);
    }

    static GameObject Walker(string name, Vector3 position)
    {
        var walker = Make<Collider>(name, position).gameObject;
        walker.layer = LayerMask.NameToLayer("Player");
        walker.tag = "Player";
        return walker;
    }

    static ButtonBehaviour PressureButton(UnityEngine.Events.UnityAction activated)
    {
        var marker = new GameObject("underground");
        marker.transform.position = new Vector3(0, -1, 0);
        var button = Make<ButtonBehaviour>("button");
        button.gameObject.AddComponent<Collider>().isTrigger = true;
        // The marker sets the button's down position 1 below its start at y = 0.
        return button.Set("_buttonTransform", button.transform).Set("_undergroundTransform", marker.transform).Set("_onActivateButtonEvent", Event(activated));
    }

    [Fact]
    public void APlayerEnteringAPressureButtonSinksItRaisesItsEventAndClicks()
    {
        var click = Sound("buttonClick");
        int activations = 0;
        var button = PressureButton(() => activations++);
        Make<Collider>("stone", new Vector3(0, 0.5f, 0));
        Run(0.1f);
        // The stone overlaps the trigger but has neither the Player tag nor the Player layer, so
        // nothing activates.
        Assert.Equal(0, activations);
        Walker("player", Vector3.zero);
        Run(0.1f);
        Assert.Equal(1, activations);
        Assert.True(click.isPlaying);
        Run(2);

        Assert.Equal(-1f, button.transform.position.y, 3);
        // ToggleButtonActive brings the sunk button back up to its start height.
        button.ToggleButtonActive();
        Run(2.1f);
        Assert.Equal(0f, button.transform.position.y, 3);
    }

    [Fact]
    public void APressureButtonIgnoresEntriesWhileMovingOrDown()
    {
        Sound("buttonClick");
        int activations = 0;
        PressureButton(() => activations++);
        Run(0.02f);
        var player = Walker("player", Vector3.zero);
        Run(0.5f);
        // Leaving and re-entering while the button is still sinking must not activate it again.
        player.transform.position = new Vector3(9, 0, 0);
        Run(0.02f);
        player.transform.position = Vector3.zero;
        Run(2);
        player.transform.position = new Vector3(9, 0, 0);
        Run(0.02f);
        // At y = -0.5 the player overlaps the button sunk to y = -1, which is an entry while it is
        // down.
        player.transform.position = new Vector3(0, -0.5f, 0);
        Run(0.1f);

        Assert.Equal(1, activations);
    }

    [Fact]
    public void AStepButtonLowersUnderAPlayerAndRisesWhenItLeavesClickingEachTime()
    {
        var click = Sound("buttonClick");
        click.clipLength = 0.1f;
        var step = Make<ButtonLogic>("step", new Vector3(0, 0.5f, 0));
        step.buttonCollide = step.gameObject.AddComponent<CapsuleCollider>();
        step.buttonCollide.isTrigger = true;
        (step.buttonPressSpeed, step.buttonLocation) = (1, new GameObject("top") { transform = { position = new Vector3(0, 0.5f, 0) } }.transform);
        var player = Walker("player", new Vector3(0, 1, 0));
        Run(0.1f);
        Assert.InRange(step.buttonLocation.position.y, 0.44f, 0.46f);
        Assert.True(click.isPlaying);
        Run(0.2f);
        // The 0.1 s click has ended, so the next isPlaying shows a new click on leaving.
        Assert.False(click.isPlaying);
        player.transform.position = new Vector3(9, 1, 0);
        Run(0.1f);

        Assert.InRange(step.buttonLocation.position.y, 0.5f, 0.52f);
        Assert.True(click.isPlaying);
    }
}
