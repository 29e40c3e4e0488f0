// Stand-in for the Unity engine: GameObject, an object of the scene with a Transform and
// components. A placeholder (a blank stand-in for a prefab or a scene reference) adds a
// component that GetComponent asks for and is missing, as the real object would have had it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps its components in one list with the Transform first, and lookups skip destroyed
    /// components; a scene root is a placeholder, so AddComponent on it fills the new script's
    /// references, and RequireComponent types are added first, recursively.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        // Asset: a loaded resource or a part of one; it is not in the scene and its scripts don't run.
        internal bool isAsset;
        internal bool isPlaceholder;
        // Built by the host as a root of a scene, holding one of the scene's root scripts.
        internal bool isSceneRoot;
        string goName;
        Transform trans;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            goName = name;
            isAsset = asset;
            trans = new Transform();
            trans.Attach(this);
            components.Add(trans);
            if (!asset) EngineLoop.Register(this);
        }

        // For the host: builds a scene's root object (named after the script) with the script,
        // whose serialized references get blank placeholders before its Awake runs.
        public static T CreateSceneRoot<T>() where T : Component
        {
            return (T)CreateSceneRoot(typeof(T));
        }

        public static Component CreateSceneRoot(Type scriptType)
        {
            GameObject root = new GameObject(scriptType.Name);
            root.isPlaceholder = true;
            root.isSceneRoot = true;
            return root.AddComponent(scriptType, true);
        }

        public override string name
        {
            get { return goName; }
            set { goName = value; }
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            EngineLoop.RefreshActive(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), isPlaceholder);
        }

        public Component AddComponent(Type componentType)
        {
            return AddComponent(componentType, isPlaceholder);
        }

        internal Component AddComponent(Type componentType, bool fillReferences)
        {
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 != null && FindComponent(req.m_Type0) == null) AddComponent(req.m_Type0, fillReferences);
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.Attach(this);
            components.Add(c);
            if (fillReferences) SceneReferences.Fill(c);
            EngineLoop.AddBehaviour(c);
            EngineLoop.RefreshActive(this);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            // Unity returns null when no component of the type is found; only a placeholder here
            // creates the missing one, and never an abstract, interface, open generic or Transform
            // type.
            if (c == null && isPlaceholder && CanAdd(type)) c = AddComponent(type, true);
            return c;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed) found.Add((T)c);
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return (T)GetComponentInChildren(typeof(T));
        }

        Component GetComponentInChildren(Type type)
        {
            Component c = FindInChildren(type);
            if (c == null && isPlaceholder && CanAdd(type)) c = AddComponent(type, true);
            return c;
        }

        Component FindInChildren(Type type)
        {
            if (!activeInHierarchy && !isAsset) return null;
            Component c = FindComponent(type);
            if (c != null) return c;
            foreach (Transform child in trans.children)
            {
                c = child.gameObject.FindInChildren(type);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            CollectInChildren(found, false);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive) where T : Component
        {
            if (!includeInactive && !isAsset && !activeInHierarchy) return;
            found.AddRange(GetComponents<T>());
            foreach (Transform child in trans.children)
            {
                child.gameObject.CollectInChildren(found, includeInactive);
            }
        }

        static bool CanAdd(Type type)
        {
            return !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters
                && typeof(Component).IsAssignableFrom(type) && type != typeof(Transform);
        }

        // Calls the method of that name on every script of this object, private ones too.
        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour && !c.destroyed && Messages.Call(c, methodName, value, true)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        // Sends the message to this object and its active children.
        public void BroadcastMessage(string methodName)
        {
            // The receiver is not required on this object or any child, so a message that nothing
            // handles logs no error; Unity's BroadcastMessage(string) requires a receiver by
            // default.
            SendMessage(methodName, null, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in trans.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy) child.gameObject.BroadcastMessage(methodName);
            }
        }

        // Finds an active object of the scene by name, or by path "a/b/c".
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = path.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.name == path[i];
                }
                if (match && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }
    }
}
