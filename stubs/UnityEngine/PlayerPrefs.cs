// Stand-in for the Unity engine: PlayerPrefs, saved in the file PlayerPrefs.txt under
// Application.persistentDataPath (one "type key value" line a key, key and value escaped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Unity keeps prefs in a per-platform store such as the Windows registry and offers HasKey,
    /// DeleteAll and a public Save; this stub has none of those three.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath ?? "", "PlayerPrefs.txt"); }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (values != null && loadedFrom == path) return values;
                values = new Dictionary<string, object>();
                loadedFrom = path;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string key = Uri.UnescapeDataString(parts[1]);
                        string value = Uri.UnescapeDataString(parts[2]);
                        if (parts[0] == "i") values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                        else if (parts[0] == "f") values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                        else values[key] = value;
                    }
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            // The file is rewritten at every set, whereas Unity writes to disk only on quit or on
            // a call to Save.
            Save();
        }

        static void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "i" : (pair.Value is float ? "f" : "s");
                string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                text.Append(type).Append('\t').Append(Uri.EscapeDataString(pair.Key)).Append('\t').Append(Uri.EscapeDataString(value)).Append('\n');
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, text.ToString());
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        // Drops what was read, so the file is read again (for EngineLoop.Reset).
        internal static void Forget()
        {
            values = null;
            loadedFrom = null;
        }
    }
}
