// The host: does Unity's part for the game's scripts and no more. It loads "Splash" as the game
// would, runs frames and turns the commands that it reads, one a line, into what a player does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        // The prefs file comes from the first argument, else playerprefs.txt; Load keeps the path,
        // so the Save after the loop writes back to the same file.
        PlayerPrefs.Load(args.Length > 0 ? args[0] : "playerprefs.txt");
        Scenes.Register();
        // Register must come first: Load looks the name up in Engine.scenes and builds that scene
        // at once, starting its scripts before any command is read.
        Engine.Load("Splash");
        string line;
        // The loop ends when input ends, or when a script calls Application.Quit, even in the
        // middle of a wait.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // A method run by the call command through reflection throws its error wrapped in
                // a TargetInvocationException, so the inner message is printed; any error is
                // reported and the next line is still read.
                Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command: wait, call, click, key, goto, show or prefs.</summary>
    public static void Run(string line)
    {
        // Repeated spaces give no empty words, so a blank line leaves no words and falls to case
        // null, which does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : null;
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "wait":
                // Time runs in frames of 1/30 s: wait 2.5 gives 75 frames, and a wait under 1/60 s
                // rounds to none. A missing or bad number throws, and Main reports it.
                for (int frames = (int)Math.Round(float.Parse(arg) * 30); frames > 0 && !Application.quit; frames--)
                    Engine.Frame(1 / 30f);
                break;
            case "call":
                // Objects lists parents before children, so the first active object whose first
                // MonoBehaviour has that class name wins; a second script on the same object is
                // never looked at.
                var script = Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<MonoBehaviour>())
                    .FirstOrDefault(b => b != null && b.GetType().Name == arg);
                // GetMethod finds public methods only. A fourth word is passed as one string
                // argument, so the method must take one string, or nothing when no fourth word is
                // given; otherwise Invoke throws.
                var method = script?.GetType().GetMethod(words.Length > 2 ? words[2] : "");
                if (method == null)
                    Console.WriteLine("No " + arg + " with that method in this scene");
                else
                    method.Invoke(script, words.Length > 3 ? new object[] { words[3] } : null);
                break;
            case "click":
                // Find prefers an active object of that name, but Click still does nothing, and
                // prints nothing, on an inactive or non-interactable button.
                var button = Find(arg)?.GetComponent<Button>();
                if (button == null)
                    Console.WriteLine("No button named " + arg);
                else
                    button.Click();
                break;
            case "key":
                // Only names in KeyCode parse. The key stays down only through the next frame, so
                // a wait must follow for a script's Update to see it.
                if (Enum.TryParse(arg, out KeyCode key))
                    Input.Press(key);
                else
                    Console.WriteLine("No key named " + arg);
                break;
            case "goto":
                var target = Find(arg);
                // The shark is the first object with SharkMouth. Moving it onto the target lets
                // the next frame's trigger check fire if their radii overlap.
                var shark = Objects().FirstOrDefault(g => g.GetComponent<SharkMouth>() != null);
                if (target == null || shark == null)
                    Console.WriteLine("No " + (shark == null ? "shark" : "object named " + arg) + " in this scene");
                else
                    shark.transform.position = target.transform.position;
                break;
            case "show":
                Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
                // Show skips inactive objects and everything under them, while Objects and Find
                // include them.
                foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects())
                    Show(root, "  ");
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.Lines())
                    Console.WriteLine(pref);
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>Every object of the scene, inactive ones too, parents before children.</summary>
    public static IEnumerable<GameObject> Objects(IEnumerable<GameObject> from = null) =>
        (from ?? SceneManager.GetActiveScene().GetRootGameObjects())
            .SelectMany(g => Objects(g.transform.Cast<Transform>().Select(t => t.gameObject)).Prepend(g));

    /// <summary>The object of that name, an active one first.</summary>
    public static GameObject Find(string name) =>
        Objects().Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

    static void Show(GameObject g, string indent)
    {
        if (!g.activeSelf)
            return;
        string line = indent + g.name;
        if (g.GetComponent<Text>() is Text text)
            line += " \"" + text.text + "\"";
        // An Image shows its override sprite before its own sprite; with neither, the brackets
        // stay empty.
        if (g.GetComponent<Image>() is Image image)
            line += " [" + (image.overrideSprite ?? image.sprite)?.name + "]";
        if (g.GetComponent<SpriteRenderer>() is SpriteRenderer renderer)
            line += " [" + renderer.sprite?.name + "]";
        Console.WriteLine(line);
        foreach (Transform child in g.transform)
            Show(child.gameObject, indent + "  ");
    }
}
