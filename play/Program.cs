// The start: does the host's part of the Unity player and no more. It sets the data folders,
// names the root scripts of each scene, loads scene 0 and runs frames, reading a player's actions
// from standard input: `click NAME [HANDLER]`, `key KEYCODE`, `frames N`, `quit`.
using System;
using System.Collections.Generic;
using System.IO;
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
        { "main", new[] { typeof(MainScene) } },
        { "hero_select", new[] { typeof(HeroSelectScene) } },
        { "team_select", new[] { typeof(TeamSelectScene) } },
        { "shop", new[] { typeof(ShopScene) } },
        { "diablo_god", new[] { typeof(GodSelectScene) } },
        { "diablo", new[] { typeof(DiabloScene) } },
        { "diablo_tutorial", new[] { typeof(TutorialScene) } },
    };

    // Sets the data folders and the scene loader. data holds ff.db and Resources/.
    public static void Boot(string data, string persistent)
    {
        Application.dataPath = data;
        Application.persistentDataPath = persistent;
        Directory.CreateDirectory(persistent);
        Resources.folder = Path.Combine(data, "Resources");
        Application.sceneLoader = name =>
        {
            Console.WriteLine("scene: " + name);
            foreach (Type root in scenes[name])
            {
                Component script = GameObject.CreateSceneRoot(root);
                // The logo animation of game_logo calls OnEndLogo at its end (an event of the scene).
                if (script is TeamLogoScenePanel) ((MonoBehaviour)script).Invoke("OnEndLogo", 3f);
            }
        };
    }

    public static int Main(string[] args)
    {
        Boot(Path.GetFullPath(args.Length > 0 ? args[0] : FindData()), Path.Combine(AppContext.BaseDirectory, "persistent"));
        Application.sceneLoader("start");
        EngineLoop.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            switch (words[0])
            {
                case "quit": return 0;
                case "frames": EngineLoop.Run(int.Parse(words[1])); break;
                case "key": Input.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); EngineLoop.Step(); break;
                case "click":
                    // NGUI sends OnClick to the clicked object; a button wired in the scene to a
                    // handler is clicked by naming the handler too.
                    GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
                    if (target == null) Console.WriteLine("no object: " + (words.Length > 1 ? words[1] : ""));
                    else target.SendMessage(words.Length > 2 ? words[2] : "OnClick");
                    break;
                default: Console.WriteLine("commands: click NAME [HANDLER], key KEYCODE, frames N, quit"); break;
            }
        }
        return 0;
    }

    // The data folder of the checkout (data/, where the build makes ff.db), above the program.
    public static string FindData()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "data", "ff.sql"))) return Path.Combine(dir.FullName, "data");
        return "data";
    }
}
