// Stand-in for the Unity engine: Resources. Load reads a file under Resources.folder (text
// comes back as a TextAsset, a ".prefab" list of parts as a prefab, see PrefabFile); where no file
// is, it gives a blank placeholder of the asked type,
// which stands in for the prefab or asset. The same path gives the same object each time.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        // Set by the host: the folder that stands for the game's Resources.
        public static string folder { get; set; }

        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };
        static readonly string[] audioExtensions = { ".wav", ".ogg", ".mp3", ".aif", ".aiff" };
        static readonly string[] imageExtensions = { ".png", ".jpg", ".jpeg", ".tga", ".psd" };

        public static Object Load(string path)
        {
            return Load(path, null);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + (systemTypeInstance == null ? "" : systemTypeInstance.FullName);
            Object asset;
            if (loaded.TryGetValue(key, out asset) && asset) return asset;
            string file = FindFile(path);
            Type type = systemTypeInstance;
            if (type == null || type == typeof(Object)) type = TypeOfFile(file);
            // The game keeps its sounds under Sound/ and loads them without a type: with no file
            // there, the blank asset is a clip.
            if (file == null && systemTypeInstance == null && path.StartsWith("Sound/")) type = typeof(AudioClip);
            string name = Path.GetFileName(path);
            if (type == typeof(TextAsset) && file != null)
            {
                TextAsset text = new TextAsset();
                text.name = name;
                text.text = File.ReadAllText(file);
                asset = text;
            }
            else if (type == typeof(GameObject) && file != null && file.EndsWith(".prefab"))
            {
                asset = PrefabFile.Load(file, name);
            }
            else
            {
                asset = Placeholder(type, name);
            }
            if (asset != null) loaded[key] = asset;
            return asset;
        }

        static string FindFile(string path)
        {
            if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(path)) return null;
            string full = Path.Combine(folder, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string[] found = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            Array.Sort(found, StringComparer.Ordinal);
            foreach (string f in found)
            {
                if (!f.EndsWith(".meta")) return f;
            }
            return File.Exists(full) ? full : null;
        }

        static Type TypeOfFile(string file)
        {
            string ext = file == null ? "" : Path.GetExtension(file).ToLowerInvariant();
            if (Array.IndexOf(textExtensions, ext) >= 0) return typeof(TextAsset);
            if (Array.IndexOf(audioExtensions, ext) >= 0) return typeof(AudioClip);
            if (Array.IndexOf(imageExtensions, ext) >= 0) return typeof(Texture2D);
            return typeof(GameObject);
        }

        // A blank asset: a placeholder GameObject (a component type gives that component of
        // one), or a new object of the type.
        static Object Placeholder(Type type, string name)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = SceneReferences.Placeholder(name, true);
                if (type == typeof(GameObject)) return go;
                return type == typeof(Transform) ? go.transform : go.GetComponent(type);
            }
            if (type.IsAbstract) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        internal static void ClearCache()
        {
            loaded.Clear();
        }
    }
}
