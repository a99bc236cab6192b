using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts one of the example's scenes from fresh saves, runs the player's commands and reads the result.
/// </summary>
static class Play
{
    /// <summary>What the stand-ins printed since the scene started.</summary>
    public static StringWriter Output;

    static Play()
    {
        Scenes.Register();
    }

    /// <summary>Starts the scene with only the saved values given, as key, value pairs.</summary>
    public static void Start(string scene, params object[] prefs)
    {
        Engine.Prefs.Clear();
        for (int i = 0; i < prefs.Length; i += 2)
        {
            Engine.Prefs[(string)prefs[i]] = prefs[i + 1];
        }
        Engine.QuitRequested = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Advertisement.Ready = true;
        MainMenuScript.LevelPanelOn = false;
        Output = new StringWriter();
        System.Console.SetOut(Output);
        Engine.LoadScene(scene);
    }

    /// <summary>Starts a track scene on that level, with the saved values given.</summary>
    public static void Level(int level, params object[] prefs)
    {
        Start("LS-1", new object[] { "Level", level }.Concat(prefs).ToArray());
    }

    /// <summary>How many times the stand-ins printed that since the scene started.</summary>
    public static int Printed(string text)
    {
        return Output.ToString().Split(text).Length - 1;
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
    }

    /// <summary>Drives the player's car once round the track's four waypoints.</summary>
    public static void DriveLap(string car = "Car1")
    {
        Do("move " + car + " 0 0 100", "wait 0.04", "move " + car + " 100 0 100", "wait 0.04",
            "move " + car + " 100 0 0", "wait 0.04", "move " + car + " 0 0 0", "wait 0.04");
    }

    public static GameObject Obj(string path)
    {
        return Commands.Find(path);
    }

    public static bool Shown(string path)
    {
        return Obj(path).activeInHierarchy;
    }

    public static string Text(string path)
    {
        return Obj(path).GetComponent<Text>().text;
    }
}
