// Plain stand-in for the loading-screen asset: no loading screen is drawn; the scene is loaded
// at once through the engine stand-in's SceneManager.
using System;
using UnityEngine.SceneManagement;

public class DPLoadScreen
{
    public static DPLoadScreen Instance { get; } = new DPLoadScreen();

    // The flag belongs to the real asset's loading screen and is not used here.
    public void LoadLevel(string sceneName, bool flag, string loadScreenName)
    {
        Console.WriteLine($"DPLoadScreen: loading {sceneName} behind {loadScreenName}");
        SceneManager.LoadScene(sceneName);
    }
}
