// Stand-in for the Unity engine: the serialized references of a scene. No scene file exists, so
// when a scene root is built or a placeholder gets a component, the component's null public and
// [SerializeField] fields of engine-object types get blank placeholders (but for references to
// scripts of its own kind; a reference to a script of an object it is part of, or to a root
// script of the scene, gets that script), its null arrays and lists empty ones, its null strings
// "" and its null serializable classes a new instance, as the engine's serialization would have
// given them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class SceneReferences
    {
        const int MaxDepth = 4;
        static int depth;

        // The fields that Unity serializes: public or [SerializeField], not static, const or
        // readonly, not [NonSerialized]; those of the engine's own classes are left out.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
                }
            }
        }

        internal static void Fill(Component component)
        {
            if (depth >= MaxDepth) return;
            depth++;
            try
            {
                foreach (FieldInfo f in SerializedFields(component.GetType()))
                {
                    // A reference to another script of the component's own kind (an actor's
                    // target) links objects at run time; the scene leaves it empty.
                    if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)
                        && (f.FieldType.IsAssignableFrom(component.GetType()) || component.GetType().IsAssignableFrom(f.FieldType))) continue;
                    if (ReferenceEquals(f.GetValue(component), null))
                    {
                        object blank = Blank(f.FieldType, f.Name, component.gameObject.isAsset, component.transform);
                        if (blank != null) f.SetValue(component, blank);
                    }
                }
            }
            finally
            {
                depth--;
            }
        }

        internal static object Blank(Type type, string name, bool asset, Transform parent = null)
        {
            if (type == typeof(string)) return "";
            // Unity serializes no array of more than one dimension: it stays null.
            if (type.IsArray) return type.GetArrayRank() == 1 ? Array.CreateInstance(type.GetElementType(), 0) : null;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            // A reference typed by an abstract script holds one of its kinds: the first by name.
            if (type.IsAbstract && typeof(Component).IsAssignableFrom(type))
                type = type.Assembly.GetTypes().Where(t => !t.IsAbstract && type.IsAssignableFrom(t)).OrderBy(t => t.Name).FirstOrDefault() ?? type;
            if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters) return null;
            // The parts of a scene or prefab are children of the object that refers to them.
            if (type == typeof(GameObject)) return Placeholder(name, asset, parent);
            if (typeof(Component).IsAssignableFrom(type))
            {
                // A part of a scene that refers to a script of the object it is part of, or to a
                // root script of the scene (a button's link back to its panel or its scene), holds
                // that script.
                if (!asset && typeof(MonoBehaviour).IsAssignableFrom(type))
                {
                    for (Transform up = parent != null ? parent.parent : null; up != null; up = up.parent)
                    {
                        Component owner = up.gameObject.FindComponent(type);
                        if (owner != null) return owner;
                    }
                    foreach (GameObject root in EngineLoop.SceneObjects())
                    {
                        Component script = root.isSceneRoot ? root.FindComponent(type) : null;
                        if (script != null) return script;
                    }
                }
                // A part of the object that has the field's name (a part of its prefab) is the one it refers to.
                Transform named = parent != null ? parent.children.Find(t => t.name == name && !t.destroyed) : null;
                GameObject go = named != null ? named.gameObject : Placeholder(name, asset, parent);
                // A script on a nested part of a scene or prefab (a reference held by a reference)
                // stays hidden, and its Awake waits, until the game shows it.
                if (depth >= 2 && type != typeof(Transform) && named == null) go.SetActive(false);
                return type == typeof(Transform) ? go.transform : go.GetComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type) || IsSerializableClass(type))
            {
                if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
                object o = Activator.CreateInstance(type, true);
                if (o is Object) ((Object)o).name = name;
                return o;
            }
            return null;
        }

        // A [Serializable] class of the game or of a plug-in; the system's own classes are not
        // serialized by Unity.
        static bool IsSerializableClass(Type type)
        {
            return type.IsClass && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type)
                && (type.Namespace == null || !type.Namespace.StartsWith("System"));
        }

        internal static GameObject Placeholder(string name, bool asset, Transform parent = null)
        {
            GameObject go = new GameObject(name, asset);
            go.isPlaceholder = true;
            go.transform.parent = parent;
            return go;
        }
    }
}
