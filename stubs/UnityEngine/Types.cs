// Stand-in for the game engine (which cannot be had here): its value types, time, input, random
// numbers, scene loading, logging and saved preferences, with only the members the scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
            new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));

        public override string ToString() => $"({Engine.Format(x)}, {Engine.Format(y)}, {Engine.Format(z)})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    // Where a control would be drawn; the stand-in draws nothing, so it is not kept.
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public override string ToString() => $"({Engine.Format(r)}, {Engine.Format(g)}, {Engine.Format(b)}, {Engine.Format(a)})";
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // The top is excluded, as in the engine's int overload.
        public static int Range(int min, int max) => source.Next(min, max);
        public static float value => (float)source.NextDouble();
    }

    // 60 frames a second: deltaTime is timeScale / 60 and time adds it up.
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time => (float)now;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine { }

    // Only ever held in a field by the scripts.
    public class WWW { }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("[log] " + message);
    }

    public static class Application
    {
        // The scene loads at the end of the frame; the last request in a frame wins.
        public static void LoadLevel(int index) => Engine.pendingLoad = index;

        public static void Quit()
        {
            Engine.Print("[app] Quit");
            Engine.Quit = true;
        }
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
        public static bool lockCursor;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    // Reads key=value lines from PlayerPrefs.txt in the working directory, if it is there.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> Read() => File.Exists("PlayerPrefs.txt")
            ? File.ReadAllLines("PlayerPrefs.txt").Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Split('=')[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static float GetFloat(string key) =>
            Read().TryGetValue(key, out var v) ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : 0;
    }

    public enum KeyCode { Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, A, D, P, S, W, UpArrow, DownArrow, LeftArrow, RightArrow, Return, Escape, Backspace, LeftControl }

    // Set by the host for each frame.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool mouseDown;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown = false;
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
        }
    }
}
