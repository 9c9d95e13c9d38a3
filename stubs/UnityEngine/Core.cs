// Stand-in for Unity's core types (time, input, maths, PlayerPrefs, physics and render components),
// written for this project: not Unity's code. Only the members that src/ or the player call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // 50 frames a second of game time.
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width => 1080;
    }

    public enum KeyCode { Keypad1, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad9 }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// One pointer drives mouse button 0, mousePosition and touch 0: Began on the press frame, Moved
    /// while held, Ended on release. Host sets it between frames.
    /// </summary>
    public static class Input
    {
        internal static bool down, held, up;
        internal static Vector3 pointer;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition => pointer;
        public static bool GetMouseButtonDown(int _button) => _button == 0 && down;
        public static bool GetMouseButton(int _button) => _button == 0 && (down || held);
        public static bool GetMouseButtonUp(int _button) => _button == 0 && up;
        public static bool GetKeyDown(KeyCode _key) => keys.Contains(_key);

        public static Touch[] touches => down || held || up
            ? new[] { new Touch { phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : TouchPhase.Moved, position = pointer } }
            : new Touch[0];

        internal static void EndFrame()
        {
            held = down || held;
            down = up = false;
            keys.Clear();
        }

        internal static void Clear()
        {
            down = held = up = false;
            keys.Clear();
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float _x, float _y)
        {
            x = _x;
            y = _y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 _a, Vector2 _b) => new Vector2(_a.x - _b.x, _a.y - _b.y);
        public static implicit operator Vector2(Vector3 _v) => new Vector2(_v.x, _v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        public static Vector3 operator +(Vector3 _a, Vector3 _b) => new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
        public static Vector3 operator -(Vector3 _a, Vector3 _b) => new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static int FloorToInt(float _f) => (int)Math.Floor(_f);
        public static float Abs(float _f) => Math.Abs(_f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // The top is excluded.
        public static int Range(int _min, int _max) => random.Next(_min, _max);
    }

    public static class Debug
    {
        public static void Log(object _message) => Console.WriteLine(_message);
    }

    /// <summary>
    /// One file per key, in the folder that PLAYERPREFS_DIR names, else PlayerPrefs/ here; written at
    /// once.
    /// </summary>
    public static class PlayerPrefs
    {
        static string Folder => Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") ?? "PlayerPrefs";

        public static bool HasKey(string _key) => File.Exists(Path.Combine(Folder, _key));
        public static string GetString(string _key) => HasKey(_key) ? File.ReadAllText(Path.Combine(Folder, _key)) : "";

        public static void SetString(string _key, string _value)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, _key), _value);
        }
    }

    // No art ships: a blank placeholder named after the path.
    public static class Resources
    {
        public static T Load<T>(string _path) where T : Object, new() => new T { name = _path };
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
        public Material sharedMaterial => material;
    }

    public class Rigidbody : Component { }

    /// <summary>
    /// A box of the given size, centred on its object's world position.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        // Touching is not overlapping.
        internal bool Overlaps(Collider _other)
        {
            Vector3 _a = transform.position, _b = _other.transform.position;
            return Math.Abs(_a.x - _b.x) * 2 < size.x + _other.size.x
                && Math.Abs(_a.y - _b.y) * 2 < size.y + _other.size.y
                && Math.Abs(_a.z - _b.z) * 2 < size.z + _other.size.z;
        }
    }

    public class Collision
    {
        public Collider collider;
    }
}
