// The start: does the host's part of the Unity player and no more. It sets the data folders,
// names the root scripts of each scene, loads scene 0 and runs frames, reading a player's actions
// from standard input: `click NAME [HANDLER]`, `rclick NAME [HANDLER]`, `drag NAME TARGET`,
// `key KEYCODE...`, `gui TEXT`, `show NAME`, `frames N`, `quit`.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using UnityEngine;

public static class Program
{
    // The root scripts of each scene the code loads; "start" is the scene at build index 0, whose
    // objects that live across scenes come first.
    public static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>
    {
        { "start", new[] { typeof(DevelopmentInfo), typeof(AudioManager), typeof(StartScene) } },
        { "cartoon", new[] { typeof(CartoonScene) } },
        { "game_logo", new[] { typeof(TeamLogoScenePanel) } },
        { "main", new[] { typeof(MainScene), typeof(MainViewButton) } },
        { "hero_select", new[] { typeof(HeroSelectScene), typeof(HeroSelectButton) } },
        { "team_select", new[] { typeof(TeamSelectScene), typeof(TeamSelectButton) } },
        { "shop", new[] { typeof(ShopScene) } },
        { "diablo_god", new[] { typeof(GodSelectScene) } },
        { "diablo", new[] { typeof(DiabloScene), typeof(MaskControl) } },
        { "diablo_tutorial", new[] { typeof(TutorialScene), typeof(MaskControl) } },
    };

    // Sets the data folders and the scene loader. data holds ff.db and Resources/.
    public static void Boot(string data, string persistent)
    {
        Application.dataPath = data;
        Application.persistentDataPath = persistent;
        Directory.CreateDirectory(persistent);
        Resources.folder = Path.Combine(data, "Resources");
        // A run's statistics go to this machine, not to the game's address.
        DataStatistics.uploadHost = "127.0.0.1:8008";
        Application.sceneLoader = name =>
        {
            Console.WriteLine("scene: " + name);
            // The dungeon's objects are under its NGUI root, which the side areas hide.
            Transform uiRoot = name == "diablo" ? new GameObject("UI Root").transform : null;
            foreach (Type root in scenes[name])
            {
                Component script = GameObject.CreateSceneRoot(root);
                if (uiRoot != null) script.transform.parent = uiRoot;
                // The logo animation of game_logo calls OnEndLogo at its end (an event of the scene).
                if (script is TeamLogoScenePanel) ((MonoBehaviour)script).Invoke("OnEndLogo", 3f);
                // The dungeon's dialogue object is the scene's "Dialogue Manager" (a root of its
                // own), inactive until the floor starts it, with the event dispatcher on it.
                if (script is DiabloScene)
                {
                    GameObject dm = ((DiabloScene)script).dmObj;
                    dm.name = "Dialogue Manager";
                    dm.transform.parent = null;
                    dm.SetActive(false);
                    dm.AddComponent(typeof(DiabloScene).Assembly.GetType("EventDispatcher"));
                }
            }
            // The dungeon's loading object holds the monster prefabs (the boss ones are the same).
            if (name == "diablo")
            {
                Loading loading = GameObject.Find("DiabloScene").GetComponent<DiabloScene>().loading;
                loading.monsterPrefab = loading.monsterPrefab80 = loading.monsterPrefab120 = Resources.Load<GameObject>("Battle/monster");
            }
            // The dungeon scenes hold the camera of the effects layer, which they find by name.
            if (name == "diablo" || name == "diablo_tutorial") new GameObject("battleLayer4_Camera");
        };
    }

    public static int Main(string[] args)
    {
        // As the Unity player, an exception on a worker thread is logged and the game goes on.
        ExceptionHandling.SetUnhandledExceptionHandler(e =>
        {
            Console.WriteLine(e);
            return true;
        });
        Boot(Path.GetFullPath(args.Length > 0 ? args[0] : FindData()), Path.Combine(AppContext.BaseDirectory, "persistent"));
        Application.sceneLoader("start");
        EngineLoop.Step();
        string line;
        while ((line = Console.ReadLine()) != null && Act(line)) { }
        // Quitting (or the end of input) quits the player, as Unity does.
        EngineLoop.Quit();
        return 0;
    }

    // Does one action of the player in the next frame; false on quit.
    static bool Act(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "quit": return false;
            case "frames": EngineLoop.Run(int.Parse(words[1])); return true;
            // The keys are held down together in the next frame (a chord: `key LeftControl F8`).
            case "key":
                for (int i = 1; i < words.Length; i++) Input.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), words[i]));
                break;
            // Presses the OnGUI button of that text (the F1 tool panel's) in the next frame.
            case "gui": GUI.QueueButton(line.Trim().Substring(3).Trim()); break;
            case "show":
                // What the screen shows of it: whether it is shown, and the texts of its shown labels.
                GameObject shown = words.Length > 1 ? GameObject.Find(words[1]) : null;
                Console.WriteLine(words.Length < 2 ? "no object: " : words[1] + (shown == null ? ": not shown" : ": shown"));
                if (shown != null) foreach (UILabel label in shown.GetComponentsInChildren<UILabel>()) Console.WriteLine("  " + label.name + ": " + label.text);
                return true;
            case "drag":
                // NGUI sends OnDrag to the dragged object, then OnDrop with it to the object it is let go on.
                GameObject dragged = Target(words, 1);
                GameObject drop = dragged != null ? Target(words, 2) : null;
                if (drop == null) return true;
                Input.QueueMessage(dragged, "OnDrag", Vector2.one);
                Input.QueueMessage(drop, "OnDrop", dragged);
                break;
            case "click":
            case "rclick":
                // NGUI sends OnClick to the clicked object in the frame where the button goes up; a
                // button wired in the scene to a handler is clicked by naming the handler too.
                GameObject target = Target(words, 1);
                if (target == null) return true;
                // A disabled button's collider is off: the click reaches nothing.
                if (!Input.Reaches(target)) Console.WriteLine("not enabled: " + words[1]);
                UICamera.hoveredObject = target;
                Input.QueueMouseButtonUp(words[0] == "click" ? 0 : 1);
                Input.QueueMessage(target, words.Length > 2 ? words[2] : "OnClick", null);
                break;
            default:
                Console.WriteLine("commands: click NAME [HANDLER], rclick NAME [HANDLER], drag NAME TARGET, key KEYCODE..., gui TEXT, show NAME, frames N, quit");
                return true;
        }
        EngineLoop.Step();
        return true;
    }

    // The object that the word at index i names, or null when there is none (which it says).
    static GameObject Target(string[] words, int i)
    {
        GameObject found = words.Length > i ? GameObject.Find(words[i]) : null;
        if (found == null) Console.WriteLine("no object: " + (words.Length > i ? words[i] : ""));
        return found;
    }

    // The data folder of the checkout (data/, where the build makes ff.db), above the program.
    public static string FindData()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "data", "ff.sql"))) return Path.Combine(dir.FullName, "data");
        return "data";
    }
}
