using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share PlayerPrefs and the loaded scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example on fresh PlayerPrefs kept in a file of the test's own, and drives it
/// with the example's typed commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    protected string startOutput;

    protected GameTest()
    {
        startOutput = Output(Restart);
    }

    public void Dispose() => File.Delete(prefsFile);

    // Starts the program on what the prefs file holds: nothing at first, later what the last run saved.
    protected void Restart()
    {
        PlayerPrefs.Load(prefsFile);
        Program.Start();
    }

    protected static string Run(params string[] commands) => Output(() => Array.ForEach(commands, Program.Run));

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameObject Find(string name) => PlayerLoop.objects.First(o => o.name == name);

    protected static bool Shown(string name) => Find(name).activeSelf;

    protected static string Text(string name) => Find(name).GetComponent<Text>().text;

    protected static float Slider(string name) => Find(name).GetComponent<Slider>().value;

    protected static bool Interactable(string name) => Find(name).GetComponent<Button>().interactable;

    protected static T Script<T>() => PlayerLoop.Components.OfType<T>().First();
}
