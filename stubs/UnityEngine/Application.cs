// Stand-in for the Unity engine: Application. The host sets the data folders and the scene
// loader, which builds the root object(s) of a scene when the game loads it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        public static string dataPath { get; set; }
        public static string persistentDataPath { get; set; }

        // Set by the host: builds the named scene's root object(s).
        public static Action<string> sceneLoader;

        // The URLs that OpenURL was asked to open.
        public static readonly List<string> openedURLs = new List<string>();

        public static string loadedLevelName { get; internal set; } = "";

        public static bool isPlaying { get { return true; } }

        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        // The current scene's objects (but those kept with DontDestroyOnLoad) are destroyed and
        // the new scene is built at the end of the frame (at once when no frame is running).
        public static void LoadLevel(string name)
        {
            EngineLoop.LoadLevel(name, null);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation operation = new AsyncOperation();
            EngineLoop.LoadLevel(levelName, operation);
            return operation;
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
        }
    }
}
