// A plain stand-in for Unity (UnityEngine): time, logging, the old input, the camera, sound state
// and renderers. It draws and plays nothing; the host sets input and clip lengths.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum KeyCode { Space = 32 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        // The host sets the mouse position, in pixels from the bottom left of the screen.
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    // A perspective camera; pixelWidth and pixelHeight are the screen's size.
    public class Camera : Component
    {
        public float fieldOfView = 60f;
        public int pixelWidth = 1920, pixelHeight = 1080;

        public static Camera main => Host.Active<Camera>().FirstOrDefault(camera => camera.gameObject.CompareTag("MainCamera"));

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float height = MathF.Tan(fieldOfView * MathF.PI / 360f);
            float x = (pos.x / pixelWidth * 2 - 1) * height * pixelWidth / pixelHeight;
            float y = (pos.y / pixelHeight * 2 - 1) * height;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }
    }

    // Playing is a state: a source that does not loop stops when its clip's length has passed.
    public class AudioSource : Component
    {
        public float clipLength = 1f;
        public bool loop;
        float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }

        internal void Advance(float deltaTime)
        {
            time += deltaTime;
            if (!loop && time >= clipLength) isPlaying = false;
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }
}
