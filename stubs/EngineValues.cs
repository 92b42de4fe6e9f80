// Stand-in for Unity's value types and static utilities: Vector2, Vector3, Quaternion, Color,
// Mathf, Random, Time, Debug, Application, PlayerPrefs. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIns;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's value types and static utilities, with a few fixed behaviours where Unity
    /// would vary: a seeded random generator, a fixed platform, rotations about z only, and player
    /// preferences written to a text file at every set.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 d = target - current;
            float dist = d.magnitude;
            if (dist <= maxDistanceDelta || dist == 0f) return target;
            return current + d * (maxDistanceDelta / dist);
        }

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

        // Only turns about z are used: the game is a 2D canvas.
        public static Quaternion Euler(float ex, float ey, float ez)
        {
            double half = ez * Math.PI / 360.0;
            return new Quaternion { z = (float)Math.Sin(half), w = (float)Math.Cos(half) };
        }

        public Vector3 eulerAngles
        {
            get
            {
                if (x == 0f && y == 0f && z == 0f && w == 0f) return new Vector3();
                float a = (float)(Math.Atan2(z, w) * 360.0 / Math.PI);
                return new Vector3(0f, 0f, (a % 360f + 360f) % 360f);
            }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public static Color green { get { return new Color(0f, 1f, 0f); } }
        public static Color red { get { return new Color(1f, 0f, 0f); } }
        public static Color white { get { return new Color(1f, 1f, 1f); } }

        public static void RGBToHSV(Color rgb, out float H, out float S, out float V)
        {
            float max = Math.Max(rgb.r, Math.Max(rgb.g, rgb.b));
            float min = Math.Min(rgb.r, Math.Min(rgb.g, rgb.b));
            float d = max - min;
            V = max;
            S = max == 0f ? 0f : d / max;
            if (d == 0f) H = 0f;
            else if (max == rgb.r) H = ((rgb.g - rgb.b) / d + 6f) % 6f / 6f;
            else if (max == rgb.g) H = ((rgb.b - rgb.r) / d + 2f) / 6f;
            else H = ((rgb.r - rgb.g) / d + 4f) / 6f;
        }

        public static Color HSVToRGB(float H, float S, float V)
        {
            float h = (H - (float)Math.Floor(H)) * 6f;
            int i = (int)Math.Floor(h) % 6;
            float f = h - (float)Math.Floor(h);
            float p = V * (1f - S), q = V * (1f - S * f), t = V * (1f - S * (1f - f));
            switch (i)
            {
                case 0: return new Color(V, t, p);
                case 1: return new Color(q, V, p);
                case 2: return new Color(p, V, t);
                case 3: return new Color(p, q, V);
                case 4: return new Color(t, p, V);
                default: return new Color(V, p, q);
            }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1, so every run draws the same sequence; Unity seeds its generator
        /// differently at each start.
        /// </summary>
        internal static System.Random rng = new System.Random(1);

        // The int form excludes max, the float form includes it, as in Unity.
        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)rng.NextDouble() * (max - min);
        }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            return Color.HSVToRGB(Range(hueMin, hueMax), Range(saturationMin, saturationMax), Range(valueMin, valueMax));
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Write(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            Host.Write("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Host.Write("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            // The game's frames only, as Unity's console shows them.
            string[] frames = (exception.StackTrace ?? "").Split('\n');
            Host.Write(exception.GetType().Name + ": " + exception.Message + "\n" + string.Join("\n", frames.Where(f => !f.Contains("System.Reflection") && !f.Contains("InvokeStub_"))));
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        IPhonePlayer = 8,
        LinuxPlayer = 13
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = ".";
        public static string streamingAssetsPath { get; internal set; } = "StreamingAssets";
        /// <summary>
        /// Stays at local-network reachability unless the host changes it; Unity reports the
        /// device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Always LinuxPlayer whatever the machine, unlike Unity, which reports the platform it
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        // OnApplicationQuit on every behaviour, then the player ends.
        public static void Quit()
        {
            Host.Quit();
        }
    }

    // Kept in a file under persistentDataPath, so a second run sees the values.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        private static void Set(string key, string value)
        {
            lock (typeof(PlayerPrefs))
            {
                Values[key] = value;
                Directory.CreateDirectory(Application.persistentDataPath);
                // The whole file is rewritten at every set; Unity keeps changes in memory and
                // writes them on PlayerPrefs.Save or when the application quits.
                File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
            }
        }

        public static int GetInt(string key)
        {
            lock (typeof(PlayerPrefs))
            {
                return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
            }
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key)
        {
            lock (typeof(PlayerPrefs))
            {
                return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
            }
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        internal static void Forget()
        {
            values = null;
        }
    }
}
