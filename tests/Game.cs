using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install with sound on and time running, loads a scene with the host's
/// own builder and plays it with the host's commands; what the game prints is kept in output.
/// </summary>
public abstract class Game
{
    protected readonly StringWriter output = new StringWriter();

    protected Game()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
        AudioListener.volume = 1;
        Application.quit = false;
        AppController.videoWatched = false;
        AppController.menkilled = 0;
        SharkMouth.time_percent = 0;
        Console.SetOut(output);
        Scenes.Register();
    }

    protected static void Load(string scene) => Engine.Load(scene);

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static bool Active(string name) => Find(name).activeInHierarchy;
    protected static string Text(string name) => Find(name).GetComponentInChildren<Text>().text;
    protected static string[] ActivePrey() => Host.Objects().Where(g => g.tag == "Prey" && g.activeInHierarchy).Select(g => g.name).ToArray();

    /// <summary>The shark swims to the first active prey, then waits till it has died.</summary>
    protected static void EatPrey(int count)
    {
        for (int i = 0; i < count; i++)
            Play("goto " + ActivePrey()[0], "wait 2");
    }

    /// <summary>The lines printed so far that name one of the given calls, in order.</summary>
    protected string[] Printed(params string[] calls) =>
        output.ToString().Split('\n').Select(l => l.Trim()).Where(l => calls.Any(l.StartsWith)).ToArray();
}
