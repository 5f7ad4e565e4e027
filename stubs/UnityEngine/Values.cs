// Stand-in for the Unity engine's value types and static services (Vector3, Quaternion, Color,
// Rect, Random, Time, Debug, Application, Screen, QualitySettings, PlayerPrefs). Plain code written
// from the callers in src/; not used in the engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        /// <summary>Rotation by z, then x, then y degrees.</summary>
        public static Quaternion Euler(float xAngle, float yAngle, float zAngle)
        {
            return Axis(0f, 1f, 0f, yAngle) * Axis(1f, 0f, 0f, xAngle) * Axis(0f, 0f, 1f, zAngle);
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        /// <summary>
        /// Unity's Slerp follows the arc at constant angular speed; this stub returns the
        /// normalized straight-line blend from Lerp instead.
        /// </summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return Lerp(a, b, t); }

        /// <summary>Turns the z axis toward forward, keeping y up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            double yaw = Math.Atan2(forward.x, forward.z) * 180.0 / Math.PI;
            double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * 180.0 / Math.PI;
            return Euler((float)pitch, (float)yaw, 0f);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
        public static bool operator !=(Rect a, Rect b) { return !(a == b); }
        public override bool Equals(object o) { return o is Rect r && this == r; }
        public override int GetHashCode() { return (x, y, width, height).GetHashCode(); }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Random
    {
        static System.Random s_Random = new System.Random();
        public static void InitState(int seed) { s_Random = new System.Random(seed); }
        /// <summary>max is left out.</summary>
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
        /// <summary>Both ends are in.</summary>
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float fixedDeltaTime = EngineHost.FrameTime;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output, not to Unity's console and log file.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Quit only prints a line and the process keeps running, unlike Unity's Quit in a player
        /// build; OpenURL likewise prints the address instead of opening it.
        /// </summary>
        public static void Quit() { Console.WriteLine("[application] quit"); }
        public static void OpenURL(string url) { Console.WriteLine("[application] open " + url); }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
        public static bool fullScreen;

        public static Resolution[] resolutions
        {
            get
            {
                // A fixed list of four modes, whatever the display supports, unlike Unity, which
                // reports the monitor's modes.
                return new[]
                {
                    new Resolution { width = 800, height = 600 },
                    new Resolution { width = 1024, height = 768 },
                    new Resolution { width = 1280, height = 720 },
                    new Resolution { width = 1920, height = 1080 },
                };
            }
        }

        public static void SetResolution(int w, int h, bool full)
        {
            // The new size takes effect at once here, while Unity applies a resolution change when
            // the current frame ends.
            width = w;
            height = h;
            fullScreen = full;
        }

        internal static void Reset() { SetResolution(1024, 768, false); }
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
    }

    /// <summary>
    /// Keys in memory; Save writes them all to PlayerPrefs.txt in the working folder, and the
    /// first use after the engine starts reads that file back.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> s_Keys;

        /// <summary>
        /// Values are strings in a text file in the working folder rather than Unity's per-platform
        /// store, and nothing is written unless Save is called, while Unity also saves on quit.
        /// </summary>
        static Dictionary<string, string> Keys()
        {
            if (s_Keys == null)
            {
                s_Keys = new Dictionary<string, string>();
                if (File.Exists(FileName))
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) s_Keys[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
            }
            return s_Keys;
        }

        internal static void Reset() { s_Keys = null; }

        public static bool HasKey(string key) { return Keys().ContainsKey(key); }
        public static void SetInt(string key, int value) { Keys()[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Keys()[key] = value.ToString("R", CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Keys()[key] = value; }

        public static int GetInt(string key)
        {
            return Keys().TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
        }

        public static float GetFloat(string key)
        {
            return Keys().TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f;
        }

        public static string GetString(string key) { return Keys().TryGetValue(key, out string s) ? s : ""; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Keys()) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FileName, lines);
        }
    }
}
