// Stand-in for the Unity engine: a prefab of the game's Resources. No prefab file exists, so a
// text file "<name>.prefab" under the resources folder lists the parts of one that the code needs,
// one a line: "path: Script field=value ..., Script" (path "." is the root, "/" parts a child's
// path; a list of names is a;b; "#" starts a comment). The parts get their scripts (whose other references get blank
// placeholders) and the given field values, as the prefab would have held them.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class PrefabFile
    {
        internal static GameObject Load(string file, string name)
        {
            GameObject root = SceneReferences.Placeholder(name, true);
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string path = line.Substring(0, colon).Trim();
                GameObject part = path == "." ? root : root.transform.Find(path).gameObject;
                foreach (string script in line.Substring(colon + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] words = script.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    Type type = typeof(PrefabFile).Assembly.GetType(words[0]) ?? typeof(PrefabFile).Assembly.GetType("UnityEngine." + words[0]);
                    if (type == null) throw new FileLoadException("No script " + words[0] + " for the prefab " + file);
                    Component c = part.GetComponent(type);
                    for (int i = 1; i < words.Length; i++)
                    {
                        string[] setting = words[i].Split('=');
                        FieldInfo f = type.GetField(setting[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        // A list of names is written with ";" between them.
                        object value = f.FieldType.IsEnum ? Enum.Parse(f.FieldType, setting[1])
                            : f.FieldType == typeof(System.Collections.Generic.List<string>) ? new System.Collections.Generic.List<string>(setting[1].Split(';'))
                            : Convert.ChangeType(setting[1], f.FieldType, CultureInfo.InvariantCulture);
                        f.SetValue(c, value);
                    }
                }
            }
            return root;
        }
    }
}
