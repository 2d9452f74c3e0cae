/*
 * Runs three scene components through simulated frames and checks what they do: the camera follows
 * a moved player and recovers from a shake, a music loop starts after its intro, and a collision
 * component is kept for tagged contacts but removed by others.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : Scene
{
    [Fact]
    public void TheCameraFollowsThePlayerOutsideItsDeadZoneAndAShakeEndsWhereItBegan()
    {
        var player = new GameObject("player");
        var camera = Make<CameraMovement>("camera", new Vector3(0, 5, -5)).Set("_playerTransform", player.transform).Set("_playerOffset", new Vector3(0, 5, -5));
        Run(0.02f);
        // A 0.1 shift must leave the camera's x at zero, so small moves fall inside the dead zone.
        player.transform.position = new Vector3(0.1f, 0, 0);
        Run(1);
        Assert.Equal(0f, camera.transform.position.x);
        player.transform.position = new Vector3(10, 0, 0);
        Run(5);
        Assert.InRange(camera.transform.position.x, 9.75f, 10.1f);

        var followed = camera.transform.position;
        camera.shakeDuration = 0.2f;
        camera.ShakeCamera();
        Assert.NotEqual(followed.z, camera.transform.position.z);
        // ShakeCamera runs before each 0.02 s frame advances, so twelve frames make 0.24 s, which
        // is past the 0.2 s duration; the shake is then over and x and z are back at the followed
        // position.
        for (int frame = 0; frame < 12; frame++, Host.RunFrame(0.02f)) camera.ShakeCamera();
        Assert.Equal(0f, camera.shakeDuration);
        Assert.Equal(followed.x, camera.transform.position.x);
        Assert.Equal(followed.z, camera.transform.position.z);
    }

    [Fact]
    public void TheLoopStartsOnceTheIntroHasStopped()
    {
        var music = Make<playAudioLoop>("music");
        music.AudioSource = music.gameObject.AddComponent<AudioSource>();
        music.audioLoop = Make<AudioSource>("loop");
        music.AudioSource.Play();
        Run(0.9f);
        Assert.False(music.audioLoop.isPlaying);
        // The loop is off at 0.9 s and on at 1.1 s, so the intro must stop within that window.
        Run(0.2f);

        Assert.True(music.audioLoop.isPlaying);
    }

    [Fact]
    public void CollisionDetectionLogsPlayerBubblesAndAnyOtherContactRemovesIt()
    {
        var detector = Make<CollisionDetection>("bubble");
        detector.gameObject.AddComponent<Collider>();
        var other = Make<Collider>("other", new Vector3(0.5f, 0, 0)).gameObject;
        other.tag = "player_bubble";
        Run(0.04f);
        Assert.NotNull(detector.GetComponent<CollisionDetection>());
        // Moving away ends the contact first, so the return to the origin is a new contact that
        // sees the untagged tag.
        other.transform.position = new Vector3(9, 0, 0);
        Run(0.02f);
        other.tag = "Untagged";
        other.transform.position = Vector3.zero;
        Run(0.02f);

        Assert.Null(detector.gameObject.GetComponent<CollisionDetection>());
    }
}
