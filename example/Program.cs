using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads the menu scene, then turns each line of standard input into a
/// button click, a key press or time passing, runs the frames and prints what changed.
/// </summary>
public static class Program
{
    // 64 frames a second; a power of two keeps game time exact.
    public const float FrameTime = 1f / 64;
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
            }
        }
        if (!quit)
        {
            PlayerPrefs.Save();
        }
    }

    // Loads the menu scene as the game's first scene.
    public static void Start()
    {
        PlayerLoop.buildScene = Scenes.Build;
        Step(() => SceneManager.LoadScene(Scenes.Menu));
    }

    /// <summary>
    /// "Component.Method [argument]" presses a button; "key Escape" holds a key down for the
    /// next frame; "wait SECONDS" lets that much time pass; "drive KMH" sets the speed of the
    /// car tagged Player. Every command but wait is followed by one frame.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "key":
                Step(() => { }, Enum.Parse<KeyCode>(argument));
                break;
            case "wait":
                Step(() => { }, KeyCode.None, (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / FrameTime));
                break;
            case "drive":
                Step(() => GameObject.FindWithTag("Player").GetComponent<RCC_CarControllerV3>().speed = float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            default:
                Step(() => Press(words[0], argument));
                break;
        }
    }

    static void Press(string button, string argument)
    {
        string[] names = button.Split('.');
        Component script = PlayerLoop.Components.FirstOrDefault(c => c.GetType().Name == names[0]);
        MethodInfo method = names.Length == 2 ? script?.GetType().GetMethod(names[1]) : null;
        if (method == null)
        {
            Console.WriteLine($"No button in scene {SceneManager.GetActiveScene().name} calls {button}");
            return;
        }
        // The store's purchase callbacks: the store stand-in answers every purchase unpaid.
        if (script is IAP)
        {
            Console.WriteLine($"Store: the purchase was not paid, so {button} is not called");
            return;
        }
        object[] arguments = method.GetParameters().Select(p =>
            p.ParameterType == typeof(int) ? int.Parse(argument)
            : p.ParameterType == typeof(GameObject) ? PlayerLoop.objects.FirstOrDefault(o => o.name == argument)
            : (object)argument).ToArray();
        method.Invoke(script, arguments);
    }

    // Runs the action and the frames after it, then prints what changed.
    static void Step(Action action, KeyCode key = KeyCode.None, int frames = 1)
    {
        Dictionary<object, string> before = Snapshot();
        action();
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame(FrameTime, i == 0 ? key : KeyCode.None);
        }
        Dictionary<object, string> after = Snapshot();
        List<object> changed = after.Keys.Where(k => !before.TryGetValue(k, out string was) || was != after[k]).ToList();
        foreach (string state in new[] { "hidden", "shown" })
        {
            List<string> names = changed.Where(k => after[k] == state).Select(k => ((GameObject)k).name).ToList();
            if (names.Count > 0)
            {
                Console.WriteLine($"  {state}: {string.Join(", ", names)}");
            }
        }
        foreach (Component component in changed.OfType<Component>())
        {
            Console.WriteLine($"  {component.name}: {after[component]}");
        }
    }

    // What the player sees: objects shown or hidden, texts, slider values and buttons.
    static Dictionary<object, string> Snapshot()
    {
        Dictionary<object, string> seen = new Dictionary<object, string>();
        foreach (GameObject gameObject in PlayerLoop.objects)
        {
            seen[gameObject] = gameObject.activeSelf ? "shown" : "hidden";
        }
        foreach (Component component in PlayerLoop.Components)
        {
            switch (component)
            {
                case Text text:
                    seen[text] = $"\"{text.text}\"";
                    break;
                case Slider slider:
                    seen[slider] = slider.value.ToString(CultureInfo.InvariantCulture);
                    break;
                case Button button:
                    seen[button] = button.interactable ? "interactable" : "not interactable";
                    break;
            }
        }
        return seen;
    }
}
