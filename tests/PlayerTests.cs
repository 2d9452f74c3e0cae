/*
 * Checks PlayerMovement and aiming under a top-down camera. Keys walk at the set speed with
 * diagonals normalised, and inverted controls flip both axes. A held right click walks toward the
 * mouse's ground point, the mouse sets the aim point the player faces, and a shot spawns one
 * bubble per cooldown.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class PlayerTests : Scene
{
    static InputAction.CallbackContext Context(InputActionPhase phase, float value = 0) => new InputAction.CallbackContext(phase, value);

    static PlayerMovement Player(bool inverted)
    {
        var player = Make<CharacterController>("player").gameObject;
        player.AddComponent<raycasting_script>();
        return player.AddComponent<PlayerMovement>().Set("_movementSpeed", 2f).Set("_invertControlls", inverted);
    }

    // A camera 10 above the origin looking straight down; the screen's top edge sees z = 5.77.
    static void TopDownCamera()
    {
        var camera = Make<Camera>("camera", new Vector3(0, 10, 0));
        camera.gameObject.tag = "MainCamera";
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
    }

    [Fact]
    public void KeysWalkAtTheSpeedWithDiagonalsNormalised()
    {
        TopDownCamera();
        var player = Player(false);
        player.ForwardInput(Context(InputActionPhase.Performed, 1));
        player.RightInput(Context(InputActionPhase.Performed, 1));
        Run(1);

        // Both keys at speed 2 give a diagonal of length 2, so each axis moves 2 / √2 ≈ 1.414 in
        // one second.
        Assert.Equal(1.414f, player.transform.position.x, 0.01f);
        Assert.Equal(1.414f, player.transform.position.z, 0.01f);
    }

    [Fact]
    public void InvertedControlsFlipBothAxes()
    {
        TopDownCamera();
        var player = Player(true);
        player.ForwardInput(Context(InputActionPhase.Performed, 1));
        Run(1);
        player.ForwardInput(Context(InputActionPhase.Canceled));
        player.RightInput(Context(InputActionPhase.Performed, -1));
        Run(1);

        // When inverted, forward 1 walks to z = -2 and right -1 walks to x = +2.
        Assert.Equal(2f, player.transform.position.x, 0.01f);
        Assert.Equal(-2f, player.transform.position.z, 0.01f);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void ARightClickWalksTowardThePointByTheSignOfEachAxisUntilReleased(bool inverted)
    {
        TopDownCamera();
        var player = Player(inverted);
        // The top right of the screen maps to a ground point with positive x and z, and the walk
        // uses only their signs, giving the same diagonal as the keys.
        Input.mousePosition = new Vector3(1920, 1080, 0);
        Run(0.02f);
        player.RightMouseInput(Context(InputActionPhase.Started));
        Run(1);
        player.RightMouseInput(Context(InputActionPhase.Canceled));
        // The second after release adds nothing, and the same positions are expected when
        // inverted.
        Run(1);

        Assert.Equal(1.414f, player.transform.position.x, 0.02f);
        Assert.Equal(1.414f, player.transform.position.z, 0.02f);
    }

    [Fact]
    public void TheMouseAimsAtItsGroundPointAndThePlayerTurnsToIt()
    {
        TopDownCamera();
        var aim = Make<raycasting_script>("player");
        aim.gameObject.AddComponent<MouseClick>();
        Input.mousePosition = new Vector3(1920, 540, 0);
        Run(1);

        // For a 1920 by 1080 screen, x = 1920 at half height is the middle of the right edge; the
        // top edge sees 5.77, so the side sees 5.77 × 1920 / 1080 ≈ 10.26.
        Assert.Equal(10.26f, aim.worldPosition.x, 0.01f);
        Assert.Equal(0f, aim.worldPosition.z, 0.01f);
        Assert.Equal(1f, aim.transform.forward.x, 0.01f);
    }

    [Fact]
    public void AShotFiresOneBubbleAtHeightOnePerCooldownThatFliesForwardThroughThePlayer()
    {
        var bullet = Host.Prefab("bullet");
        bullet.tag = "bullet";
        bullet.layer = LayerMask.NameToLayer("Projectile");
        bullet.AddComponent<Collider>();
        bullet.AddComponent<testShot>().speed = 5;
        var player = Make<CollisionDetection>("player");
        player.gameObject.layer = LayerMask.NameToLayer("Player");
        player.gameObject.AddComponent<Collider>();
        var gun = player.gameObject.AddComponent<BubbleGunBehaviour>().Set("_spawnBulletSocket", player.transform).Set("_bulletGameObject", bullet);
        var interact = player.gameObject.AddComponent<PlayerInteract>().Set("_gunEvent", Event(gun.ShootBubbleGun));
        Run(0.02f);

        interact.ShootInput(Context(InputActionPhase.Started));
        Assert.Empty(GameObject.FindGameObjectsWithTag("bullet"));
        // A Started phase alone fired nothing, and two Performed calls within one frame still give
        // a single bubble.
        interact.ShootInput(Context(InputActionPhase.Performed));
        interact.ShootInput(Context(InputActionPhase.Performed));
        Run(0.2f);

        var shot = Assert.Single(GameObject.FindGameObjectsWithTag("bullet"));
        Assert.Equal(1f, shot.transform.position.y);
        // Speed 5 for 0.2 s carries the bubble 1 forward.
        Assert.Equal(1f, shot.transform.position.z, 0.01f);
        // The player still has its CollisionDetection after the shot spawned inside it.
        Assert.NotNull(player.GetComponent<CollisionDetection>());
    }
}
