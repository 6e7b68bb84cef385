// Stand-in for the Unity engine: Application, Time, Debug, PlayerPrefs (one JSON file whose place
// PLAYERPREFS_FILE sets), Resources (the output's Resources folder) and JsonUtility (Newtonsoft.Json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsEditor,
        LinuxEditor,
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        /// <summary>GAME_PLATFORM names another platform, such as Android.</summary>
        public static RuntimePlatform platform =>
            Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out RuntimePlatform named) ? named : RuntimePlatform.LinuxEditor;

        /// <summary>GAME_VERSION sets the version.</summary>
        public static string version => Environment.GetEnvironmentVariable("GAME_VERSION") ?? "1.0";

        public static int targetFrameRate { get; set; }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("error: " + message);
        }
    }

    /// <summary>Kept in memory and written to the file on Save, as Unity writes them on Save or quit.</summary>
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, object> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null || loadedPath != FilePath)
                {
                    loadedPath = FilePath;
                    values = File.Exists(loadedPath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(loadedPath))
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out object value) && value is long number ? (int)number : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = (long)value;

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        /// <summary>The files of Resources/path in the output folder, sorted by name; as in Unity, a path with backslashes finds nothing.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder))
            {
                return new Object[0];
            }
            return Directory.GetFiles(folder).OrderBy(file => file, StringComparer.Ordinal)
                .Select(file => (Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) })
                .ToArray();
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }
}
