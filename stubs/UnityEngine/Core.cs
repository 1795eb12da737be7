// Stand-in for Unity's value types, time, input, prefs, logging and the plain components the
// scripts touch (sprites, bodies, colliders, audio, animator). Nothing is drawn or played: each
// keeps the values set on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            return a + (b - a) * Mathf.Clamp(t, 0f, 1f);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d) {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    /// <summary>A turn about z, in degrees: all a 2D game needs.</summary>
    public struct Quaternion {
        public float angle;

        public static Quaternion identity { get { return new Quaternion(); } }

        /// <summary>
        /// Only z is kept; Unity's Quaternion holds a full 3D rotation, so x and y are dropped
        /// here.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) {
            return new Quaternion { angle = z };
        }
    }

    public static class Mathf {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Ceil(float f) { return (float)Math.Ceiling(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }

        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }

        /// <summary>Eases from one value to the other; t is clamped to 0..1.</summary>
        public static float SmoothStep(float from, float to, float t) {
            t = Clamp(t, 0f, 1f);
            t = -2f * t * t * t + 3f * t * t;
            return to * t + from * (1f - t);
        }
    }

    /// <summary>Seeded, so runs repeat themselves.</summary>
    public static class Random {
        /// <summary>
        /// The generator is seeded with 1 at start, so every run draws the same numbers; Unity
        /// seeds randomly.
        /// </summary>
        static System.Random random = new System.Random(1);

        public static void InitState(int seed) {
            random = new System.Random(seed);
        }

        /// <summary>The max is exclusive.</summary>
        public static int Range(int min, int max) {
            return max <= min ? min : random.Next(min, max);
        }

        /// <summary>
        /// This never reaches max; Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) {
            return min + (float)random.NextDouble() * (max - min);
        }

        public static float value { get { return (float)random.NextDouble(); } }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public struct Color32 {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>The host holds and releases the touch (Engine.Hold).</summary>
    public static class Input {
        internal static bool held;
        internal static bool released;

        /// <summary>
        /// The button asked for is ignored.
        /// </summary>
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonUp(int button) { return released; }
    }

    public static class PlayerPrefs {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        /// <summary>Keeps the prefs in that file between runs; with null, in memory only, starting empty.</summary>
        public static void Open(string path) {
            values.Clear();
            file = path;
            if (path != null && File.Exists(path)) {
                foreach (var line in File.ReadAllLines(path)) {
                    var parts = line.Split('=');
                    values[parts[0]] = int.Parse(parts[1]);
                }
            }
        }

        public static int GetInt(string key) {
            return values.TryGetValue(key, out var value) ? value : 0;
        }

        public static bool HasKey(string key) {
            return values.ContainsKey(key);
        }

        /// <summary>
        /// The file is written on every SetInt; Unity keeps changes until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) {
            values[key] = value;
            if (file != null) {
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
            }
        }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class Screen {
        /// <summary>
        /// The width is fixed at 640 pixels.
        /// </summary>
        public static int width { get; } = 640;
    }

    public class Canvas : Behaviour {
        public float scaleFactor = 1;
    }

    public class Sprite : Object {
    }

    public class SpriteRenderer : Behaviour {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
    }

    /// <summary>A trigger shape: a circle of radius, or an upright box of size when size is set.</summary>
    public class Collider2D : Behaviour {
        public float radius = 0.5f;
        public Vector2 size;

        /// <summary>
        /// Unity has separate CircleCollider2D and BoxCollider2D; here one class does both. Two
        /// boxes compare half-sizes, and a circle against a box clamps its centre into the box and
        /// tests that nearest point against its radius.
        /// </summary>
        internal bool Overlaps(Collider2D other) {
            Vector3 p = transform.position, q = other.transform.position;
            if (size.x > 0) {
                return other.size.x > 0
                    ? Math.Abs(p.x - q.x) < (size.x + other.size.x) / 2 && Math.Abs(p.y - q.y) < (size.y + other.size.y) / 2
                    : other.Overlaps(this);
            }
            float reach = radius;
            if (other.size.x > 0) {
                q = new Vector3(Mathf.Clamp(p.x, q.x - other.size.x / 2, q.x + other.size.x / 2), Mathf.Clamp(p.y, q.y - other.size.y / 2, q.y + other.size.y / 2));
            } else {
                reach += other.radius;
            }
            return (p.x - q.x) * (p.x - q.x) + (p.y - q.y) * (p.y - q.y) < reach * reach;
        }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        /// <summary>
        /// This plays nothing.
        /// </summary>
        public void PlayOneShot(AudioClip clip) {
        }
    }

    public class Animator : Behaviour {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out var value) ? value : 0; }
    }

    /// <summary>A burst of particles that removes its object when it has played for duration.</summary>
    public class ParticleSystem : MonoBehaviour {
        public float duration = 0.5f;

        /// <summary>
        /// The object is removed after duration; Unity's particle system leaves it unless told to.
        /// </summary>
        void Start() {
            Destroy(gameObject, duration);
        }
    }
}
