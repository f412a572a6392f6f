// Stand-in for the Unity engine: Time, Random, Debug, Application, Resources, Input and the
// attributes src/ uses. The setters marked "host" are the host's part, for the example and tests.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double preciseTime;

        public static float time { get { return (float)preciseTime; } }

        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>min and max inclusive.</summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

        /// <summary>max exclusive.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }

        public static void LogWarning(object message) { Write(message, LogType.Warning); }

        public static void LogError(object message) { Write(message, LogType.Error); }

        private static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type + ": " + text);
            // The stack trace handed to listeners is always empty here, unlike Unity, which passes
            // the trace of the call.
            Application.logMessageReceived?.Invoke(text, string.Empty, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static LogCallback logMessageReceived;

        private static string dataPath = Path.Combine(Path.GetTempPath(), "persistentDataPath");

        /// <summary>Set by the host; the folder exists, as in Unity.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }
    }

    /// <summary>Files under the Resources folder copied beside the build.</summary>
    public static class Resources
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg" };

        public static T Load<T>(string path) where T : Object
        {
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T) == typeof(Sprite))
            {
                foreach (string extension in ImageExtensions)
                {
                    if (File.Exists(basePath + extension)) return new Sprite { name = Path.GetFileName(path) } as T;
                }
            }
            else if (typeof(T) == typeof(TextAsset) && File.Exists(basePath + ".txt"))
            {
                // Only a .txt file is read here, unlike Unity, which also loads other text types
                // such as .json, .xml or .bytes as a TextAsset.
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(basePath + ".txt") } as T;
            }
            return null;
        }
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// An axis never set gives 0 here, unlike Unity, which throws for an axis that is not set
        /// up.
        /// </summary>
        public static float GetAxis(string axisName) { float value; axes.TryGetValue(axisName, out value); return value; }

        /// <summary>The host's part: what the player holds.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void Reset() { axes.Clear(); mousePosition = Vector3.zero; }
    }

    public class PropertyAttribute : Attribute
    {
    }

    public class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here, unlike Unity, where AddComponent also adds the required
        /// component when it is missing.
        /// </summary>
        public RequireComponent(Type type) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
