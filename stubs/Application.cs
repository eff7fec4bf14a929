// Stand-in for the Unity engine, not the engine itself: Application, Input and PlayerPrefs as the
// game's scripts call them on a phone. The start feeds Input through Engine.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The game runs as on a phone.</summary>
        public static bool isEditor => false;

        public static int loadedLevel => Engine.loadedLevel;

        /// <summary>The scene of that index is built anew at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.RequestLoad(index);

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url) => Engine.Print("url " + url);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>One finger on the screen, which also drives the mouse.</summary>
    public static class Input
    {
        internal static bool touching;
        internal static TouchPhase phase;
        internal static Vector2 position;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount => touching ? 1 : 0;

        public static Touch GetTouch(int index)
        {
            if (index >= touchCount) throw new System.ArgumentException("Index out of bounds.");
            return new Touch { position = position, phase = phase };
        }

        public static Vector3 mousePosition => position;

        public static bool GetMouseButtonDown(int button) => button == 0 && touching && phase == TouchPhase.Began;

        public static bool GetMouseButton(int button) => button == 0 && touching && phase != TouchPhase.Ended && phase != TouchPhase.Canceled;

        public static bool GetMouseButtonUp(int button) => button == 0 && touching && (phase == TouchPhase.Ended || phase == TouchPhase.Canceled);

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    /// <summary>Saved values, kept in one file between runs.</summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>Host side: reads the saved values from the file (none when it is missing).</summary>
        public static void Load(string file)
        {
            path = file;
            values = File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                : new Dictionary<string, string>();
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value.ToString());

        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out var v) ? v : defaultValue;

        static void Set(string key, string value)
        {
            values[key] = value;
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(values));
        }
    }
}
