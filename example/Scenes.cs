// The host's stand-in for Unity's scene files: each scene that the scripts load, built in code with
// the objects, child order, tags, components and public fields that the scripts read. Art is a blank
// placeholder: a Sprite or AudioClip with a name and nothing else. Children that no script reads are
// named ChildN after their place.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each builder only creates objects. The GameObject constructor adds each one to Engine.roots,
    /// which Load has just cleared, so building a scene fills it. The keys must match the names the
    /// scripts load.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Splash"] = () => new GameObject("Splash").AddComponent<Loading>();
        // The main menu and the shark selection share one builder; the flag picks the root's and
        // buttons' names and adds the shark sprite.
        Engine.scenes["main_Menu"] = () => Menu(false);
        Engine.scenes["shark_Selection"] = () => Menu(true);
        Engine.scenes["LevelSelection"] = LevelSelection;
        Engine.scenes["Level1"] = Level1;
        Engine.scenes["GameOver"] = GameOver;
    }

    /// <summary>
    /// A new object starts as a root. SetParent then moves it under the parent, or, with a null
    /// parent, takes it out of the roots and puts it back. Engine.Active skips objects made
    /// inactive, so their scripts neither start nor update until they are shown.
    /// </summary>
    static GameObject Add(GameObject parent, string name, bool active = true)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent?.transform);
        child.SetActive(active);
        return child;
    }

    /// <summary>
    /// Children get the given names by place, and ChildN for the rest or for a null name, so each
    /// name's index equals its child index: Kids(p, 4, "A") makes A, Child1, Child2, Child3.
    /// </summary>
    static GameObject[] Kids(GameObject parent, int count, params string[] names) =>
        Enumerable.Range(0, count).Select(i => Add(parent, i < names.Length && names[i] != null ? names[i] : "Child" + i)).ToArray();

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// The AudioSource goes on ahead of the script. It is a Component, not a MonoBehaviour, so the
    /// host's call command still finds the script as the object's first MonoBehaviour.
    /// </summary>
    static T Script<T>(GameObject on) where T : Component, new()
    {
        on.AddComponent<AudioSource>();
        return on.AddComponent<T>();
    }

    static void Menu(bool sharkSelection)
    {
        var root = new GameObject(sharkSelection ? "SharkSelection" : "MainMenu");
        var menu = Script<MainMenu>(root);
        // Index 1 is Sound in both layouts, which the sou field and the Image below rely on.
        var buttons = Kids(Add(root, "Buttons"), 4, sharkSelection ? new[] { "Back", "Sound", "Select", "Shark" } : new[] { "Play", "Sound", "MoreGames", "RateUs" });
        // The loading, settings, quit and ask-to-quit panels start hidden; inside Settings, only
        // Steering starts active.
        menu.loading = Add(root, "Loading", false);
        var settings = Add(root, "Settings", false);
        menu.steering = Add(settings, "Steering");
        menu.tilt = Add(settings, "Tilt", false);
        menu.button = Add(settings, "ButtonControl", false);
        menu.quit = Add(root, "Quit", false);
        menu.askToQuit = Add(root, "AskToQuit", false);
        menu.sou = buttons[1];
        buttons[1].AddComponent<Image>();
        if (sharkSelection)
            buttons[3].AddComponent<SpriteRenderer>();
        menu.sound = Art("sound");
        menu.mute = Art("mute");
        menu.clickButton = new AudioClip { name = "click" };
        menu.unlocksprit = new[] { Art("shark locked"), Art("shark unlocked") };
        menu.isSharkSelectionScene = sharkSelection;
    }

    static void LevelSelection()
    {
        var root = new GameObject("LevelSelection");
        var levelSec = Script<LevelSec>(root);
        var levels = Add(root, "Levels");
        // Ten level buttons, Level1 to Level10, each with a Lock child, start non-interactable, so
        // a click does nothing while interactable stays false.
        for (int i = 1; i <= 10; i++)
        {
            var level = Add(levels, "Level" + i);
            level.AddComponent<Button>().interactable = false;
            Add(level, "Lock");
        }
        levelSec.levels = levels.transform;
        levelSec.loading = Add(root, "Loading", false);
        levelSec.clickButton = new AudioClip { name = "click" };
    }

    /// <summary>A square loop of four markers with the tag, side long, from its corner at (x, z).</summary>
    static Transform Loop(string name, string tag, float x, float z, float side)
    {
        // The markers' parent is a root named with an s added, such as WayPoints.
        var loop = Add(null, name + "s");
        for (int i = 0; i < 4; i++)
        {
            var marker = Add(loop, name + i);
            marker.tag = tag;
            // Markers go round the square: 0 at (x, z), 1 at (x+side, z), 2 at (x+side, z+side), 3
            // at (x, z+side). With 0, 60, 30 that is (0,60), (30,60), (30,90), (0,90).
            marker.transform.position = new Vector3(x + (i == 1 || i == 2 ? side : 0), 0, z + (i >= 2 ? side : 0));
            marker.AddComponent<Collider>().radius = 1;
        }
        return loop.transform;
    }

    static void Level1()
    {
        // SharkMouth finds this Canvas by its tag and reads child 1, then 0, for the mission
        // count, and child 2, then 0, for the timer, so the order of the Kids names matters.
        var canvas = new GameObject("Canvas") { tag = "Canvas" };
        var game = Script<GameManager>(canvas);
        // Sixteen children: the first eight are named here, 14 and 15 are renamed below, and
        // Child8 to Child13 lie between.
        var ui = Kids(canvas, 16, "Controls", "Mission", "Timer", "PauseButton", "SkipPanel", "SoundButton", "CameraButton", "Loading");
        ui[15].name = "PausePanel";
        ui[14].name = "Skip";
        foreach (var panel in new[] { ui[4], ui[7], ui[15] })
            panel.SetActive(false);
        var mission = Kids(ui[1], 3, "Current", "Of", "Total");
        // Current and Total get a Text; Of stays bare.
        mission[0].AddComponent<Text>();
        mission[2].AddComponent<Text>();
        var timer = Add(ui[2], "Time");
        timer.AddComponent<Text>();
        // The timer's Text and time_time share the object at child 2, then 0, where SharkMouth
        // reads time_used and total_time.
        timer.AddComponent<time_time>();
        Add(ui[14], "SkipButton");
        ui[5].AddComponent<Image>().sprite = Art("sound");
        game.sou = ui[5].transform;
        game.loading = ui[7];
        game.isGamePlay = true;
        game.clickButton = new AudioClip { name = "click" };
        game.soundImage = Art("sound");
        game.muteImage = Art("mute");

        var wayPoints = Loop("WayPoint", "Way Points", 0, 60, 30);
        var prey = Add(null, "Prey");
        // Thirty prey stand in a row along z = 0, x from -45 to 42 in steps of 3, all inactive:
        // none of their scripts runs and no trigger counts them until they are shown.
        for (int i = 0; i < 30; i++)
        {
            var one = Add(prey, "Prey" + i, false);
            one.tag = "Prey";
            one.transform.position = new Vector3(-45 + 3 * i, 0, 0);
            one.AddComponent<Animator>().SetFloat("Speed", 2);
            one.AddComponent<Collider>();
            one.AddComponent<Prey>().wayPoints = wayPoints;
        }
        game.prey = prey.transform;

        for (int f = 1; f <= 2; f++)
        {
            var fish = Add(null, "Fish" + f);
            // Fish 1 sits at (-40, 0, -44) and fish 2 at (-80, 0, -44), each 4 units below the
            // corner of its own 4-unit loop.
            fish.transform.position = new Vector3(-40 * f, 0, -44);
            fish.AddComponent<Collider>();
            fish.AddComponent<Fishes>().wayPoints = Loop("Fish" + f + "WayPoint", "Fishes WayPoints", -40 * f, -40, 4);
        }

        Add(null, "Sign").AddComponent<LookAtCamera>().transform.position = new Vector3(10, 0, -10);
        game.camera1 = Add(null, "Camera1");
        game.camera1.tag = "MainCamera";
        game.camera1.transform.position = new Vector3(0, 10, -30);
        // The second camera starts hidden; only Camera1 carries the MainCamera tag.
        game.camera2 = Add(null, "Camera2", false);
        // The shark starts at z = -20, 20 units from the prey line. Both colliders keep the 0.5
        // radius, so a trigger needs their centres closer than 1.
        var shark = Add(null, "Shark");
        shark.AddComponent<SharkMouth>();
        shark.AddComponent<Collider>();
        shark.transform.position = new Vector3(0, 0, -20);
    }

    static void GameOver()
    {
        var root = new GameObject("GameOver");
        var over = Script<GameOver>(root);
        var panels = Add(root, "Panels");
        // Won has eleven children: six named here, 9 and 10 renamed below, and Child6 to Child8;
        // its Badge holds a hidden Star.
        var won = Kids(Add(panels, "Won", false), 11, "Badge", "Title", "Restart", "MainMenu", "Video", "Next");
        won[9].name = "TotalCoins";
        won[10].name = "Coins";
        Add(won[0], "Star", false);
        var lost = Kids(Add(panels, "Lost", false), 6, "Title", "Restart", "MainMenu", "Video", "TotalCoins", "Coins");
        // Skipped has eight children; the last is renamed Message and given a Text.
        var skipped = Kids(Add(panels, "Skipped", false), 8, "Title", "MainMenu");
        skipped[7].name = "Message";
        skipped[7].AddComponent<Text>();
        // Each coin slot in Won and Lost gets an Amount child with a Text.
        foreach (var coins in new[] { won[9], won[10], lost[4], lost[5] })
            Add(coins, "Amount").AddComponent<Text>();
        // Five stars, all hidden at first.
        over.starArray = Kids(Add(root, "Stars"), 5, "Star1", "Star2", "Star3", "Star4", "Star5");
        foreach (var star in over.starArray)
            star.SetActive(false);
        over.loading = Add(root, "Loading", false);
        over.rateUs = Add(root, "RateUs", false);
        over.rateUsNew = Add(root, "RateUsNew", false);
        over.clickButton = new AudioClip { name = "click" };
        over.gameLoseSound = new AudioClip { name = "lose" };
    }
}
