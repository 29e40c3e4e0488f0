// The start: does the host's part of the Unity player and no more. It sets the data folders,
// names the root script of each scene, loads scene 0 and runs frames, reading a player's actions
// from standard input: `click NAME`, `key KEYCODE`, `frames N`, `quit`.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
    static readonly Dictionary<string, Type> scenes = new Dictionary<string, Type>
    {
        { "start", typeof(StartScene) },
        { "cartoon", typeof(CartoonScene) },
        { "game_logo", typeof(TeamLogoScenePanel) },
        { "main", typeof(MainScene) },
        { "hero_select", typeof(HeroSelectScene) },
        { "team_select", typeof(TeamSelectScene) },
        { "shop", typeof(ShopScene) },
        { "diablo_god", typeof(GodSelectScene) },
        { "diablo", typeof(DiabloScene) },
        { "diablo_tutorial", typeof(TutorialScene) },
    };

    public static int Main(string[] args)
    {
        string data = Path.GetFullPath(args.Length > 0 ? args[0] : FindData());
        Application.dataPath = data;
        Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        Directory.CreateDirectory(Application.persistentDataPath);
        Resources.folder = Path.Combine(data, "Resources");
        Application.sceneLoader = name =>
        {
            Console.WriteLine("scene: " + name);
            GameObject.CreateSceneRoot(scenes[name]);
        };
        Application.sceneLoader("start");
        EngineLoop.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "quit": return 0;
                case "frames": EngineLoop.Run(int.Parse(arg)); break;
                case "key": Input.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); EngineLoop.Step(); break;
                case "click":
                    GameObject target = GameObject.Find(arg);
                    if (target == null) Console.WriteLine("no object: " + arg);
                    else target.SendMessage("OnClick");
                    break;
                default: Console.WriteLine("commands: click NAME, key KEYCODE, frames N, quit"); break;
            }
        }
        return 0;
    }

    // The data folder of the checkout (data/, where the build makes ff.db), above the program.
    static string FindData()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "data", "ff.sql"))) return Path.Combine(dir.FullName, "data");
        return "data";
    }
}
