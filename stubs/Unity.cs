// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement):
// only what the game's scripts call, plus the small player loop that the example drives in
// Unity's place. It renders nothing; objects, texts, sliders and buttons are plain state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed or missing object counts as false.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        // Calls the method of that name once that many seconds of game time have passed.
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((PlayerLoop.time + time, this, methodName));

        public static void print(object message) => Console.WriteLine(message);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        // A new object belongs to the loaded scene, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        public static GameObject FindWithTag(string tag) => PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    /// <summary>
    /// The engine's loop, driven by the example: loads a scene (destroying the old one), starts
    /// its scripts, and runs frames with Update, due Invoke calls and a key held down.
    /// </summary>
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        // Builds the named scene's objects and returns the name of the scene it built.
        public static Func<string, string> buildScene;
        internal static readonly List<(float due, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static KeyCode keyDown;
        internal static float time;

        public static IEnumerable<Component> Components => objects.SelectMany(o => o.components).ToList();

        internal static void LoadScene(string sceneName)
        {
            foreach (Component script in Components)
            {
                Call(script, "OnDestroy");
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            invokes.Clear();
            SceneManagement.SceneManager.active = new SceneManagement.Scene { name = buildScene(sceneName) };
            foreach (Component script in Components)
            {
                Call(script, "Start");
            }
        }

        public static void Frame(float deltaTime, KeyCode key = KeyCode.None)
        {
            keyDown = key;
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (Component script in Components.Where(c => c.gameObject.activeSelf))
            {
                Call(script, "Update");
            }
            foreach (var due in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(due);
                Call(due.script, due.method);
            }
            keyDown = KeyCode.None;
        }

        static void Call(Component script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key == PlayerLoop.keyDown;
    }

    /// <summary>
    /// Kept in a plain file ("key", a tab, the value, one a line) that is read on first use and
    /// written by Save and Application.Quit. A missing key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = "playerprefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        // Reads the given file afresh on next use.
        public static void Load(string file)
        {
            path = file;
            prefs = null;
        }

        public static void Save() => File.WriteAllLines(path, Prefs.Select(p => p.Key + "\t" + p.Value));

        public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";

        public static void SetString(string key, string value) => Prefs[key] = value;

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

        public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

        public static float GetFloat(string key) =>
            float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;

        public static void SetFloat(string key, float value) => SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit: PlayerPrefs saved");
            PlayerPrefs.Save();
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
    }

    public class Material : Object
    {
        public Color color;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        float current;
        public float minValue;
        public float maxValue = 1;

        // Clamped to the range, as in Unity.
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        // Destroys the loaded scene, builds the named one and starts its scripts.
        public static void LoadScene(string sceneName) => PlayerLoop.LoadScene(sceneName);
    }
}
