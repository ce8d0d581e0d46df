// Stand-in for the rest of the Unity engine API that src/ calls: time, random numbers, maths, logging, screen,
// application, sound (kept as state, not played), assets, renderers, text meshes, camera, physics and input.
// The touch screen is a device: Input and Physics.Raycast report what the player's `tap` touches.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frameCount;
        /// <summary>
        /// Time here is frames over 60 and moves 1/60 s per frame whatever the real time; Unity's
        /// Time.time is real seconds since the game started.
        /// </summary>
        public static float time => frameCount / 60f;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        // Values a test queues are handed out first.
        internal static readonly Queue<int> queued = new Queue<int>();

        /// <summary>
        /// A queued value is returned even outside min..max − 1, whereas Unity's Range stays in
        /// that range.
        /// </summary>
        public static int Range(int min, int max) => queued.Count > 0 ? queued.Dequeue() : rng.Next(min, max);
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // Unity's order: z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            double d = Math.PI / 360;
            double cx = Math.Cos(x * d), sx = Math.Sin(x * d), cy = Math.Cos(y * d), sy = Math.Sin(y * d), cz = Math.Cos(z * d), sz = Math.Sin(z * d);
            return new Quaternion
            {
                w = (float)(cy * cx * cz + sy * sx * sz),
                x = (float)(cy * sx * cz + sy * cx * sz),
                y = (float)(sy * cx * cz - cy * sx * sz),
                z = (float)(cy * cx * sz - sy * sx * cz)
            };
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// Does nothing here; Unity changes the screen size.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        internal static bool quit;
        /// <summary>
        /// A fixed value here; Unity gives the app's own identifier.
        /// </summary>
        public static string bundleIdentifier => "com.example.games";
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => quit = true;
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        public float volume = 1;
        public AudioRolloffMode rolloffMode;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Font : Object
    {
        public Material material = new Material();
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        /// <summary>
        /// sharedMaterial starts null and has no link to material; in Unity, material is a
        /// per-renderer copy of the shared one.
        /// </summary>
        public Material sharedMaterial;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Font font;
        public Color color = Color.white;
    }

    public class Collider : Component { }

    public struct Ray { }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Camera : Component
    {
        public static Camera main { get; internal set; }
        /// <summary>
        /// The position is ignored here, whereas Unity casts the ray through that screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }

    public static class Input
    {
        // The collider the player's tap touches: pressed one frame, released the next.
        internal static Collider touched;
        internal static bool pressed, released;
        public static Vector3 mousePosition => new Vector3();
        public static bool GetMouseButton(int button) => pressed;
        public static bool GetMouseButtonDown(int button) => pressed;
        public static bool GetMouseButtonUp(int button) => released;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { collider = Input.touched };
            return Input.touched != null && Input.touched.gameObject.activeInHierarchy;
        }
    }

    // Prefabs are the host's (stubs/Prefabs.cs); missing art and sound are blank.
    public static class Resources
    {
        public static Object Load(string path) => Prefabs.All.TryGetValue(path, out var build) ? new GameObject(path) { prefab = build } : null;

        public static Object Load(string path, Type type)
        {
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = path;
            return asset;
        }
    }
}
