using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example joins it: its scenes, its typed commands.
static class Game
{
    // A fresh start at the scene: no saved prefs, and the game's statics as a new run has them.
    public static void Open(string scene, string mode = null)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Input.acceleration = new Vector3(0, 0, 0);
        Loading.levelName = null;
        ModeSelection.gameMode = mode;
        CarSelection.currentCar = 0;
        Timer.isStarted = false;
        GamePause.gamePause = false;
        mute.muted = false;
        CarSelection.pagevisitcounter = 0;
        Scenes.Start(scene);
    }

    // Runs the commands and returns what they printed.
    public static string Do(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { foreach (string line in lines) Program.Do(line); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static string Scene { get { return Application.loadedLevelName; } }

    public static T Get<T>(string name) where T : Component { return Program.Find(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<GUIText>(name).text; }

    // A race after the tutorial, the countdown over.
    public static void Race(string mode)
    {
        Open("Ingame", mode);
        PlayerPrefs.SetInt("TutorialMode", 1);
        PlayerPrefs.SetString("controllerInput", "button");
        Do("wait 3.5");
    }
}
