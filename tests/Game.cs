// The test harness: the host of play/ with a fresh persistent folder, the game started as the
// program starts it (the start scene's objects, whose Awake puts the database in place), then the
// scene a test needs.
using System;
using System.IO;
using System.Runtime.CompilerServices;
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
        Open(scene);
        EngineLoop.Step();
    }

    // As Start, but before the first frame: a test adds the objects of the scene that its job
    // needs, as the scene holds them, before their Start runs.
    public static void Open(string scene)
    {
        Fresh();
        Application.sceneLoader("start");
        if (scene != "start") Application.LoadLevel(scene);
    }

    // No objects, a new database and no PlayerPrefs.
    public static void Fresh()
    {
        if (!booted)
        {
            Program.Boot(Path.GetFullPath(Path.Combine(Here(), "..", "..", "data")), persistent);
            booted = true;
        }
        NewProgram();
        Directory.Delete(persistent, true);
        Directory.CreateDirectory(persistent);
    }

    // The program starts again on the same persistent data: a fresh engine and fresh game state,
    // the start scene's objects, then the main scene.
    public static void Restart()
    {
        NewProgram();
        Application.sceneLoader("start");
        Application.LoadLevel("main");
        EngineLoop.Step();
    }

    // A fresh engine, the database closed, and none of the statics a run leaves behind, as a
    // program starts without them.
    static void NewProgram()
    {
        EngineLoop.Reset();
        if (File.Exists(PlatformWork.writePath)) DbManagerEx.getInstance().close_connection();
        PlatformWork.isChecked = false;
        GameData.curUserProp = null;
        // Also the scene type, the floor, the god and its betrayals.
        GameData.ClearLevelDataForLevelSwitch();
        GameData.isGuideFinished = false;
        GameData.HAS_TUTORIAL_IN_PROCESS = false;
        DevelopmentInfo.buildType = BuildType.ePlayer;
        TeamSelectScene.selectedFriendsId = new[] { -1, -1 };
        CommonTooltipPanelBase.Clear();
        BuffManagerBase.GetInstance().Clear();
        SkillUI.Reset();
        PropUIManager.propPanelList = null;
        MonsterBase.isActorIdle = true;
        MonsterBase.SetClickDelay(null, false);
        BackpackEquipShopPanel.isInitialed = false;
        BackpackPropShopPanel.isInited = false;
        BackpackSkillShopPanel.isInited = false;
        BackpackTatooPanel.isInited = false;
    }

    // This file's path: the tests find data/ beside them wherever their build output goes.
    static string Here([CallerFilePath] string path = "")
    {
        return path;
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
