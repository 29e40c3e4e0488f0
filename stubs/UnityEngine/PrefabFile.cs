// Stand-in for the Unity engine: a prefab of the game's Resources. No prefab file exists, so a
// text file "<name>.prefab" under the resources folder lists the parts of one that the code needs,
// one a line: "path: Script field=value ..., Script" (path "." is the root, "/" parts a child's
// path; a list of names is a;b; "#" starts a comment). The parts get their scripts (whose other references get blank
// placeholders) and the given field values, as the prefab would have held them: a reference to parts is their paths
// (a;b for a list or an array, nothing for none) and takes the place of the blank part, a reference to an asset is its
// Resources path. A part that a line names is active.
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
                GameObject part = Part(root, path);
                part.SetActive(true);
                foreach (string script in line.Substring(colon + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] words = script.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    Type type = typeof(PrefabFile).Assembly.GetType(words[0]) ?? typeof(PrefabFile).Assembly.GetType("UnityEngine." + words[0]);
                    if (type == null) throw new FileLoadException("No script " + words[0] + " for the prefab " + file);
                    Component c = part.GetComponent(type);
                    for (int i = 1; i < words.Length; i++)
                    {
                        string[] setting = words[i].Split('=');
                        // A field of a serialized class that the script holds is named by its path (attr.subType).
                        string[] names = setting[0].Split('.');
                        object owner = c;
                        for (int n = 0; n < names.Length - 1; n++) owner = owner.GetType().GetField(names[n], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
                        FieldInfo f = owner.GetType().GetField(names[names.Length - 1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        // A list of names is written with ";" between them.
                        object value = f.FieldType.IsEnum ? Enum.Parse(f.FieldType, setting[1])
                            : f.FieldType == typeof(System.Collections.Generic.List<string>) ? new System.Collections.Generic.List<string>(setting[1].Split(';'))
                            : IsReference(f.FieldType) ? Reference(root, f.FieldType, setting[1])
                            : Convert.ChangeType(setting[1], f.FieldType, CultureInfo.InvariantCulture);
                        // A reference given here replaces the blank part that the field had got.
                        GameObject blank = PartOf(f.GetValue(owner));
                        if (blank != null && blank != PartOf(value) && blank.name == f.Name && blank.transform.parent == part.transform)
                            blank.transform.SetParentOnly(null);
                        f.SetValue(owner, value);
                    }
                }
            }
            return root;
        }

        static GameObject Part(GameObject root, string path)
        {
            return path == "." ? root : root.transform.Find(path).gameObject;
        }

        static GameObject PartOf(object reference)
        {
            return reference is Component ? ((Component)reference).gameObject : reference as GameObject;
        }

        static Type ElementType(Type type)
        {
            if (type.IsArray) return type.GetElementType();
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>) ? type.GetGenericArguments()[0] : type;
        }

        static bool IsReference(Type type)
        {
            return typeof(Object).IsAssignableFrom(ElementType(type));
        }

        // The parts (or assets) that a reference, a list or an array of references names.
        static object Reference(GameObject root, Type type, string value)
        {
            if (value.Length == 0) return null;
            Type element = ElementType(type);
            string[] paths = value.Split(';');
            Array items = Array.CreateInstance(element, paths.Length);
            for (int i = 0; i < paths.Length; i++)
            {
                if (element == typeof(GameObject) || typeof(Component).IsAssignableFrom(element))
                {
                    GameObject part = Part(root, paths[i]);
                    items.SetValue(element == typeof(GameObject) ? part : element == typeof(Transform) ? part.transform : (object)part.GetComponent(element), i);
                }
                else
                {
                    items.SetValue(Resources.Load(paths[i], element), i);
                }
            }
            return type.IsArray ? items : element != type ? Activator.CreateInstance(type, items) : items.GetValue(0);
        }
    }
}
