// The start. Unity would load the game's scenes; here they are built in code as their scene files
// would build them (objects, Inspector values, UnityEvent wiring, tags, layers), then played with
// scripted input on the Unity stand-in. Every step happens through the game's own classes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using static EnemySpawnManager;

static class Program
{
    /// <summary>
    /// One frame advances the clock by 0.02 s, so Run(1.5f) is about 75 frames and Run(60) at most
    /// 3000.
    /// </summary>
    const float FrameTime = 0.02f;
    static float time;
    /// <summary>
    /// Each watch keeps its last state in a one-element array. The tuple is a copy inside foreach,
    /// but the array it points to can be written in place.
    /// </summary>
    static readonly List<(string name, Func<string> state, string[] last)> watches = new List<(string, Func<string>, string[])>();

    static void Say(string text) => Console.WriteLine($"{time,6:0.00}s  {text}");

    // Prints a line whenever what a player would see of a thing changes; null shows nothing.
    static void Watch(string name, Func<string> state) => watches.Add((name, state, new[] { state() }));

    /// <summary>
    /// The host frame runs before the clock moves, so a change is printed with the time at the end
    /// of the frame that caused it.
    /// </summary>
    static void Frame()
    {
        Host.RunFrame(FrameTime);
        time += FrameTime;
        foreach (var (name, state, last) in watches)
        {
            string now = state();
            // A change to null is recorded but not printed, so a state that vanishes and comes
            // back prints again.
            if (now != last[0] && now != null) Say($"{name}: {now}");
            last[0] = now;
        }
    }

    /// <summary>
    /// Stops early once until returns true. It is checked before every frame, so a condition that
    /// already holds runs no frame at all.
    /// </summary>
    static void Run(float seconds, Func<bool> until = null)
    {
        for (float end = time + seconds; time < end && (until == null || !until());) Frame();
    }

    static GameObject Make(string name, Vector3 position, string tag = "Untagged", string layer = "Default")
    {
        var gameObject = new GameObject(name) { tag = tag, layer = LayerMask.NameToLayer(layer) };
        gameObject.transform.position = position;
        return gameObject;
    }

    static T AddCollider<T>(this GameObject gameObject, float radius, bool isTrigger = false) where T : Collider, new()
    {
        var collider = gameObject.AddComponent<T>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return collider;
    }

    static UnityEvent Event(params UnityAction[] calls)
    {
        var unityEvent = new UnityEvent();
        foreach (var call in calls) unityEvent.AddListener(call);
        return unityEvent;
    }

    /// <summary>
    /// Each sound gets its own object, tagged with the sound's name, and its own AudioSource; the
    /// watch prints the tag while that source plays.
    /// </summary>
    static void Sounds(params string[] tags)
    {
        foreach (var tag in tags)
        {
            var source = Make(tag, Vector3.zero, tag).AddComponent<AudioSource>();
            Watch("sound", () => source.isPlaying ? "♪ " + tag : null);
        }
    }

    /// <summary>
    /// Within 0.01 of either end counts as there. For the gate (1.5 up, -2 down), y 1.495 is up, y
    /// -1.995 is down, and anything between is moving.
    /// </summary>
    static string Height(Transform transform, float up, float down) =>
        transform.position.y >= up - 0.01f ? "up" : transform.position.y <= down + 0.01f ? "down" : "moving";

    static GameObject Bullet(string name, string layer, float speed, bool isTrigger)
    {
        var bullet = Host.Prefab(name);
        bullet.tag = "player_bubble";
        bullet.layer = LayerMask.NameToLayer(layer);
        bullet.AddCollider<Collider>(0.25f, isTrigger);
        bullet.AddComponent<testShot>().speed = speed;
        return bullet;
    }

    /// <summary>
    /// The bullet socket is the enemy's own transform, so Instantiate points it at each clone's
    /// transform and every copy shoots from itself.
    /// </summary>
    static GameObject Enemy<TController>(string name, GameObject bullet, float cooldown) where TController : Component, new()
    {
        var enemy = Host.Prefab(name);
        enemy.tag = "enemy";
        enemy.AddCollider<Collider>(0.6f);
        enemy.AddComponent<TController>();
        enemy.AddComponent<BubbleGunBehaviour>().Set("_spawnBulletSocket", enemy.transform).Set("_bulletGameObject", bullet).Set("_bulletSpawnCooldown", cooldown);
        enemy.AddComponent<EnemyHitDetection>();
        return enemy;
    }

    static ArenaManager.SpawnSetEnemiesInfo SpawnSet(EnemyType type, int amount, int delay, params Vector3[] points) => new ArenaManager.SpawnSetEnemiesInfo
    {
        enemyType = type, amountToSpawn = amount, delayPerWaveSpawn = delay, spawnPointsList = new List<Vector3>(),
        spawnPoints = points.Select(point => Make("spawn point", point).transform).ToArray(),
    };

    // The mouse position that puts the ground point under the top-down main camera.
    static Vector3 ScreenPoint(Vector3 world)
    {
        var camera = Camera.main;
        var eye = camera.transform.position;
        // The view is straight down, so the visible half-height at the ground is tan(fov/2) times
        // the camera height. For a 60° view from y 15 on a 1080-pixel screen: tan 30° × 15 ≈ 8.66
        // units, and 540 / 8.66 ≈ 62 pixels per unit. The target's own height is ignored.
        float pixelsPerUnit = camera.pixelHeight / 2f / (MathF.Tan(camera.fieldOfView * MathF.PI / 360f) * eye.y);
        // Screen right is world +x and screen up is world +z only for the Euler(90, 0, 0) camera
        // rotation set in Arena.
        return new Vector3(camera.pixelWidth / 2f + (world.x - eye.x) * pixelsPerUnit, camera.pixelHeight / 2f + (world.z - eye.z) * pixelsPerUnit, 0);
    }

    /// <summary>
    /// Ignores height, so the player at y 1 can reach points given at y 0.5 or 0.
    /// </summary>
    static float Flat(Vector3 a, Vector3 b) => Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z));

    static InputAction.CallbackContext Context(InputActionPhase phase, float value = 0) => new InputAction.CallbackContext(phase, value);

    static void Main()
    {
        Arena();
        StaticField();
        Say("The end.");
    }

    static void Arena()
    {
        Console.WriteLine("== Arena scene ==");
        Sounds("buttonClick", "gateOpen", "pop", "fuse", "enemyDestroy");

        var spawn = new Vector3(0, 1, -12);
        var player = Make("Player", spawn, "Player", "Player");
        player.AddCollider<CharacterController>(0.5f);
        var movement = player.AddComponent<PlayerMovement>().Set("_movementSpeed", 4f).Set("_invertControlls", false);
        player.AddComponent<raycasting_script>();
        player.AddComponent<MouseClick>();
        var gun = player.AddComponent<BubbleGunBehaviour>().Set("_spawnBulletSocket", player.transform)
            .Set("_bulletGameObject", Bullet("Player bubble", "Projectile", 12, false));
        var interact = player.AddComponent<PlayerInteract>().Set("_gunEvent", Event(gun.ShootBubbleGun));
        var hearts = new[] { Make("Heart 1", Vector3.zero), Make("Heart 2", Vector3.zero), Make("Heart 3", Vector3.zero) };
        var lives = player.AddComponent<lifeLogic>();
        (lives.life1, lives.life2, lives.life3, lives.player, lives.spawnLocation) = (hearts[0], hearts[1], hearts[2], player, spawn);
        lives.meshRenerers = new[] { player.AddComponent<MeshRenderer>() };
        player.AddComponent<triggerboxLogic>().target = lives;

        var camera = Make("Main Camera", spawn + new Vector3(0, 14, 0), "MainCamera");
        // Looks straight down with screen up along +z; ScreenPoint depends on this.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMovement>().Set("_playerTransform", player.transform).Set("_playerOffset", new Vector3(0, 14, 0));

        var enemyBullet = Bullet("Enemy bubble", "Default", 5, true);
        var turret = Enemy<EnemyController>("Turret", enemyBullet, 1.5f);
        var chaser = Enemy<MovingEnemyController>("Chaser", enemyBullet, 2f);
        chaser.AddComponent<UnityEngine.AI.NavMeshAgent>().speed = 1.5f;
        // Pool sizes equal what the spawn sets below ask for: 3 turrets and 2 chasers.
        Make("Enemy spawn manager", Vector3.zero).AddComponent<EnemySpawnManager>().Set("_playerTransform", player.transform).Set("_enemyPools", new[]
        {
            new EnemyPool { enemyType = EnemyType.turretEnemy, enemyObj = turret, enemyAmount = 3 },
            new EnemyPool { enemyType = EnemyType.movingEnemy, enemyObj = chaser, enemyAmount = 2 },
        });

        var gate = Make("Gate", new Vector3(0, 1.5f, -8)).AddComponent<GateBehaviour>();
        gate.Set("_gateTransform", gate.transform).Set("_undergroundTransform", Make("Gate underground", new Vector3(0, -2, -8)).transform)
            .Set("_startOpenend", true).Set("_openingDuration", 1f).Set("_closingDuration", 1f);

        var buttonObject = Make("Entrance button", new Vector3(0, 0.5f, -6));
        buttonObject.AddCollider<Collider>(0.8f, true);
        var button = buttonObject.AddComponent<ButtonBehaviour>();
        bool cleared = false;
        // Listeners run in the order given, so cleared becomes true only after the gate and the
        // button have been toggled.
        var arena = Make("Arena", Vector3.zero).AddComponent<ArenaManager>().Set("_delaySpawnPerWave", 3f).Set("_spawnSetEnemies", new[]
        {
            SpawnSet(EnemyType.turretEnemy, 3, 2, new Vector3(-4, 0.5f, 0), new Vector3(4, 0.5f, 0)),
            SpawnSet(EnemyType.movingEnemy, 2, 1, new Vector3(-4, 0.5f, 6), new Vector3(4, 0.5f, 6)),
        }).Set("_startAreaEvent", Event(gate.ToggleGate)).Set("_endAreaEvent", Event(gate.ToggleGate, button.ToggleButtonActive, () => cleared = true));
        // Wired only now because the button's event calls the arena, while the arena's end event
        // already needed the button component from above.
        button.Set("_buttonTransform", buttonObject.transform).Set("_undergroundTransform", Make("Button underground", new Vector3(0, 0.2f, -6)).transform)
            .Set("_onActivateButtonEvent", Event(arena.StartArea));

        var stepObject = Make("Step button", new Vector3(-4, 0.5f, -10));
        var step = stepObject.AddComponent<ButtonLogic>();
        (step.buttonCollide, step.buttonPressSpeed, step.buttonLocation) = (stepObject.AddCollider<CapsuleCollider>(0.8f, true), 0.2f, Make("Step button top", new Vector3(-4, 0.5f, -10)).transform);

        var arm = Make("Logic gate arm", new Vector3(6, -1, -12)).AddComponent<LogicGate>();
        arm.gateSpeed = 1;
        var waves = Make("Wave key", Vector3.zero).AddComponent<EnemySpawnerLogic>();
        (waves.Enemy, waves.botLeftSpawn, waves.topRightSpawn) = (Host.Prefab("Alien"), new Vector3(-8, -8, 0), new Vector3(8, 8, 0));
        // Tagged enemy, so the enemies watch counts it and the shooting loop may aim at it.
        waves.Enemy.tag = "enemy";

        // The gate is closed when raised to 1.5 and open when sunk to -2.
        Watch("gate", () => Height(gate.transform, 1.5f, -2) switch { "up" => "closed", "down" => "open", var moving => moving });
        Watch("entrance button", () => Height(buttonObject.transform, 0.5f, 0.2f));
        Watch("hearts", () => hearts.Count(heart => heart.activeSelf).ToString());
        Watch("player", () => Flat(player.transform.position, spawn) < 0.1f ? "back at the spawn" : null);
        Watch("enemies", () => GameObject.FindGameObjectsWithTag("enemy").Length.ToString());
        // The step button travels only 0.04, so with the 0.01 tolerance up is y ≥ 0.49 and down is
        // y ≤ 0.47.
        Watch("step button", () => Height(step.buttonLocation, 0.5f, 0.46f));
        Watch("logic gate arm", () => Height(arm.transform, 0, -1));

        Run(1.5f);
        Say("The player walks forward through the open gate, onto the entrance button.");
        movement.ForwardInput(Context(InputActionPhase.Performed, 1));
        // Stops once the player reaches the entrance button's z of -6, or after 5 s.
        Run(5, () => player.transform.position.z >= -6);
        // Released at once so the player stops on the button rather than past it.
        movement.ForwardInput(Context(InputActionPhase.Canceled));

        Say("The player aims at the nearest enemy and shoots until the arena is cleared.");
        Run(60, () =>
        {
            // Aims anew each frame at the nearest enemy by ground distance, since chasers move.
            // With none left, nothing is fired that frame.
            var target = GameObject.FindGameObjectsWithTag("enemy").OrderBy(enemy => Flat(enemy.transform.position, player.transform.position)).FirstOrDefault();
            if (target != null)
            {
                Input.mousePosition = ScreenPoint(target.transform.position);
                interact.ShootInput(Context(InputActionPhase.Performed));
            }
            // cleared is set by the arena's end event; the loop also ends after 60 s.
            return cleared;
        });
        Run(1.5f);

        Say("The player walks to the step button with the right mouse button, then off it.");
        foreach (var place in new[] { stepObject.transform.position, new Vector3(-4, 0, -13) })
        {
            Run(10, () =>
            {
                Input.mousePosition = ScreenPoint(place);
                // Right mouse is reported as started every frame while walking. The walk ends
                // within 0.1 units of the place or after 10 s.
                movement.RightMouseInput(Context(InputActionPhase.Started));
                return Flat(player.transform.position, place) < 0.1f;
            });
            movement.RightMouseInput(Context(InputActionPhase.Canceled));
            Run(1);
        }

        for (int press = 0; press < 2; press++)
        {
            Say("Space is pressed.");
            Host.PressKey(KeyCode.Space);
            Run(1.5f);
        }
        Say($"The player stands at {player.transform.position}; the camera follows at {camera.transform.position}.");
    }

    static void StaticField()
    {
        Host.Reset();
        // The arena's watches read its objects, so they are dropped with the old scene.
        watches.Clear();
        Console.WriteLine("== Static field scene ==");
        Sounds("pop", "fuse");

        var grow = Make("Growing bubble", new Vector3(0, 1, 6)).AddComponent<growBubble>();
        grow.gameObject.AddCollider<Collider>(2);
        var bubble = Host.Prefab("Bubble");
        bubble.tag = "player_bubble";
        bubble.AddCollider<Collider>(0.5f);
        var flying = bubble.AddComponent<movement>();
        (flying.speed, flying.bubblesAbsorbed) = (0.5f, 1);
        Make("Bubble manager", new Vector3(0, 1, -4)).AddComponent<staticBubbleManager>().bubble = bubble;
        var fan = Make("Fan", new Vector3(5, 1, 6)).AddComponent<gearrotation>();
        fan.rotationspeed = 45;
        var music = Make("Music", Vector3.zero).AddComponent<playAudioLoop>();
        music.AudioSource = music.gameObject.AddComponent<AudioSource>();
        music.AudioSource.clipLength = 3;
        music.audioLoop = Make("Music loop", Vector3.zero).AddComponent<AudioSource>();
        music.audioLoop.loop = true;
        music.AudioSource.Play();

        Watch("growing bubble", () => $"{grow.bubblesAbsorbed} bubbles, scale {grow.transform.localScale.x}");
        Watch("flying bubbles", () => GameObject.FindGameObjectsWithTag("player_bubble").Length.ToString());
        Watch("music", () => music.audioLoop.isPlaying ? "loop" : music.AudioSource.isPlaying ? "intro" : "silent");

        Run(12);
        Say($"The fan has turned to {fan.transform.rotation.eulerAngles.z:0} degrees.");
    }
}
