// The test harness: the host of play/ with a fresh persistent folder, the game started as the
// program starts it (the start scene's objects, whose Awake puts the database in place), then the
// scene a test needs.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    static readonly string persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
    static bool booted;

    // A fresh start: no objects, a new database and no PlayerPrefs; then the start scene's objects
    // and the scene asked for, with its first frame run.
    public static void Start(string scene)
    {
        if (!booted)
        {
            Program.Boot(Program.FindData(), persistent);
            booted = true;
        }
        EngineLoop.Reset();
        if (File.Exists(PlatformWork.writePath)) DbManagerEx.getInstance().close_connection();
        Directory.Delete(persistent, true);
        Directory.CreateDirectory(persistent);
        PlatformWork.isChecked = false;
        GameData.curUserProp = null;
        Application.sceneLoader("start");
        if (scene != "start") Application.LoadLevel(scene);
        EngineLoop.Step();
    }

    // Runs frames for the given simulated seconds (20 frames a second).
    public static void Wait(float seconds)
    {
        EngineLoop.Run((int)Math.Ceiling(seconds * 20));
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
