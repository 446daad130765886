// Stand-in for the Unity engine: attributes, value types, time, random numbers, logs, the
// application and the device's screen, and the yield instructions of coroutines.
using System;
using System.IO;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    public struct Vector2
    {
        public float x, y;

        public static Vector2 zero => new Vector2();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static float value => (float)random.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);

        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));

        public static void LogWarning(object message) => Write(LogType.Warning, message);

        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));

        public static void LogError(object message) => Write(LogType.Error, message);

        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));

        public static void LogException(Exception exception) => Write(LogType.Exception, exception);

        private static void Write(LogType type, object message)
        {
            Console.WriteLine($"[{type}] {message}");
            Application.Raise(message.ToString(), type);
        }
    }

    public static class Application
    {
        private static string advertisingId = Guid.NewGuid().ToString();

        public static string persistentDataPath = Path.GetFullPath("PersistentData");

        public static event Action<string, string, LogType> logMessageReceived;

        internal static void Raise(string condition, LogType type) => logMessageReceived?.Invoke(condition, "", type);

        /// <summary>
        /// The stand-in device answers with one random id per run.
        /// </summary>
        public static void RequestAdvertisingIdentifierAsync(Action<string, bool, string> callback) => callback(advertisingId, true, "");
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
        public static Rect safeArea = new Rect(0, 0, 1080, 1920);
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private float end;

        public WaitForSecondsRealtime(float seconds)
        {
            end = Time.realtimeSinceStartup + seconds;
        }

        public override bool keepWaiting => Time.realtimeSinceStartup < end;
    }

    public class AsyncOperation
    {
        internal Func<bool> done;

        public bool isDone => done();
    }
}
