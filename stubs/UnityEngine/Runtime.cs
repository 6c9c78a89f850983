// Stand-in for the Unity engine (not the real engine), written for this project:
// Time, Input, Screen, PlayerPrefs, Application, Debug and the coroutine yield types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get => scale; set => scale = Math.Max(0, value); }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * scale;
            time += deltaTime;
        }
        internal static void Reset() { scale = 1; deltaTime = time = unscaledDeltaTime = 0; }
    }

    // Input the host queued, seen only during the frame it is delivered in.
    public static class Input
    {
        internal static readonly List<KeyCode> queuedKeys = new();
        internal static readonly Queue<Vector3> queuedTaps = new();
        static readonly HashSet<KeyCode> down = new();
        static bool mouseDown;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Only button 0 is reported, and only for a delivered tap; Unity also reports buttons 1
        /// and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        internal static void Deliver()
        {
            foreach (var k in queuedKeys) down.Add(k);
            queuedKeys.Clear();
            if (queuedTaps.Count > 0) { mousePosition = queuedTaps.Dequeue(); mouseDown = true; }
        }
        internal static void Clear() { down.Clear(); mouseDown = false; }
        internal static void Reset() { Clear(); queuedKeys.Clear(); queuedTaps.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here, whereas in Unity Screen.width and height are read-only.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    // Ints and strings; Save writes Host.PrefsPath, Host.Reset/Restart reads it.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value ?? "";
        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            var lines = values.Select(kv =>
            {
                var (t, v) = kv.Value switch
                {
                    int i => ("i", i.ToString(CultureInfo.InvariantCulture)),
                    _ => ("s", (string)kv.Value),
                };
                return t + " " + Escape(kv.Key) + "=" + Escape(v);
            });
            File.WriteAllLines(Host.PrefsPath, lines);
        }

        internal static void Load(string path)
        {
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (line.Length < 3 || eq < 2) continue;
                string key = Unescape(line.Substring(2, eq - 2)), v = Unescape(line.Substring(eq + 1));
                switch (line[0])
                {
                    case 'i': values[key] = int.Parse(v, CultureInfo.InvariantCulture); break;
                    default: values[key] = v; break;
                }
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
            }
            return sb.ToString();
        }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.scene;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static AsyncOperation LoadLevelAsync(int index) => SceneManager.LoadSceneAsync(index);
        /// <summary>
        /// Only records the URL in Host.OpenedUrls, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Host.OpenedUrls.Add(url);

        // OnApplicationQuit to every script; prefs are written as the app closes.
        public static void Quit()
        {
            foreach (var mb in Engine.LiveComponents<MonoBehaviour>().Where(m => m.awoken))
                Engine.Message(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
            Host.HasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.LogLines.Add(message?.ToString() ?? "Null");
        internal static void LogError(object message) => Host.LogLines.Add("Error: " + message);
        /// <summary>
        /// An empty body draws nothing, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0) { }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Returned by StartCoroutine; can be yielded to wait for it.
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal string method;
        internal object waitFor;
        internal int waitFrame;
        internal float waitUntil;
        internal bool done;
        internal readonly List<Coroutine> waiters = new();
        internal Coroutine() { }
    }

    public class AsyncOperation
    {
        internal int sceneIndex;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        internal bool allowSceneActivation { get; set; } = true;
    }
}
