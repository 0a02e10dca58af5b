// Stand-in for Unity's runtime services: Debug (logs to the console and keeps the lines), Time,
// Input (Input.PressKey holds a key down for the next frame), Application (platform settable,
// default not Android; OpenURL logs the address), PlayerPrefs (typed like Unity's, Save writes a
// file that the next start reads), JsonUtility and the script attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Stand-in only: every logged line, cleared by Host.Reset.</summary>
        public static readonly List<string> history = new List<string>();

        public static void Log(object message)
        {
            history.Add(message + "");
            Console.WriteLine("[log] " + message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        static KeyCode pressed;
        public static bool GetKeyDown(KeyCode key) { return key == pressed; }
        /// <summary>Stand-in only: the key reads as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) { pressed = key; }
        internal static void EndFrame() { pressed = KeyCode.None; }
    }

    public enum RuntimePlatform { LinuxEditor, Android }

    public static class Application
    {
        /// <summary>Settable in the stand-in; not Android unless the host says so.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
        public static string identifier = "com.example.game";
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        /// <summary>Stand-in only: the file Save writes and the first read loads.</summary>
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var parts = line.Split('\t').Select(Uri.UnescapeDataString).ToArray();
                        prefs[parts[1]] = parts[0] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                            : parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
                    }
                return prefs;
            }
        }

        static T Get<T>(string key, T defaultValue) { return Prefs.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetFloat(string key, float value) { Prefs[key] = value; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs = new Dictionary<string, object>(); }

        public static void Save()
        {
            File.WriteAllLines(path, Prefs.Select(p => string.Join("\t",
                p.Value is int ? "i" : p.Value is float ? "f" : "s", Uri.EscapeDataString(p.Key),
                Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture)))));
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
