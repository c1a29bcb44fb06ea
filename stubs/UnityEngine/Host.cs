// Stand-in for the Unity engine (UnityEngine): time, input, screen, level loading, saved settings and
// logging, and Host, the player loop that the example or a test drives in Unity's place.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary> The host's part of Unity: one call plays one frame. </summary>
    public static class Host
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();

        /// <summary> Clears the scene, as a level load does, for the next one to be built. </summary>
        public static void NewScene()
        {
            foreach (GameObject g in GameObject.all.ToList()) g.DestroyNow();
            coroutines.Clear();
            destroys.Clear();
            Application.isLoadingLevel = false;
        }

        /// <summary> Start once, then Update, LateUpdate and OnGUI of enabled scripts on active
        /// objects, then coroutines, then the destroys that are due. </summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            GUI.boxes.Clear();
            List<MonoBehaviour> scripts = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in scripts)
                if (b && b.enabled && !b.started) { b.started = true; b.Call("Start"); }
            foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
                foreach (MonoBehaviour b in scripts)
                    if (b && b.enabled && b.gameObject.activeInHierarchy) b.Call(message);
            foreach (Coroutine c in coroutines.ToList())
                if (c.owner && c.frame != Time.frameCount) c.Step();
            coroutines.RemoveAll(c => c.done || !c.owner);
            foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(due);
                if (due.obj) due.obj.DestroyNow();
            }
            Input.mouseDown = Input.mouseUp = false;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { Mouse0 }

    /// <summary> Set by the host for the next frame; down and up last one frame. </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static bool mouseDown, mouseHeld, mouseUp;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKey(KeyCode key) => key == KeyCode.Mouse0 && mouseHeld;
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Mouse0 && mouseUp;
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
        public static int sleepTimeout;
    }

    /// <summary> LoadLevel makes the level loadedLevel and flags it for the host to build. </summary>
    public static class Application
    {
        public static int loadedLevel;
        public static bool isLoadingLevel;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            isLoadingLevel = true;
        }
    }

    /// <summary> Saved settings, kept in memory. </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
