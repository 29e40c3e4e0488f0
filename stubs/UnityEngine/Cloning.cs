// Stand-in for the Unity engine: how Instantiate copies an object with its children and
// components. As Unity clones a prefab, the serialized fields are copied (the engine's own
// components copy their whole state) and references to the source's own objects and components
// point at the copy's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloning
    {
        internal static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component from = pair.Key as Component;
                if (from != null && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            return clone;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            go.isPlaceholder = source.isPlaceholder;
            go.activeSelfValue = source.activeSelfValue;
            go.layer = source.layer;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParentOnly(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(go);
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                if (!child.destroyed) CopyTree(child.gameObject, go.transform, map);
            }
            foreach (Component c in go.components) EngineLoop.AddBehaviour(c);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour) ((Behaviour)to).enabledValue = ((Behaviour)from).enabledValue;
            Type stop = from is MonoBehaviour ? typeof(MonoBehaviour) : (from is Behaviour ? typeof(Behaviour) : typeof(Component));
            for (Type t = from.GetType(); t != stop; t = t.BaseType)
            {
                IEnumerable<FieldInfo> fields = t.Namespace == "UnityEngine"
                    ? t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    : DeclaredSerializedFields(t);
                foreach (FieldInfo f in fields)
                {
                    f.SetValue(to, Map(f.GetValue(from), map));
                }
            }
        }

        // Unity serializes a script's arrays and List<T>, not its other collections (ArrayList,
        // Hashtable, Dictionary): the copy keeps the one its field initializer made.
        static IEnumerable<FieldInfo> DeclaredSerializedFields(Type t)
        {
            foreach (FieldInfo f in SceneReferences.SerializedFields(t))
            {
                bool otherCollection = typeof(IEnumerable).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(string) && !f.FieldType.IsArray
                    && !(f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>));
                if (f.DeclaringType == t && !otherCollection) yield return f;
            }
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Map(array.GetValue(i), map), i);
                return copy;
            }
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) list.Add(Map(item, map));
                return list;
            }
            return value;
        }
    }
}
