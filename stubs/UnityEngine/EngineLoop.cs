// Stand-in for the Unity engine: the frame loop that the player would run. It holds the objects
// of the scene and runs their scripts' messages, coroutines, Invokes, Destroys and scene loads,
// a frame at a time (the host calls Step or Run).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class InvokeCall
        {
            public MonoBehaviour target;
            public string methodName;
            public double time;
            public float repeatRate;
        }

        class PendingDestroy
        {
            public Object target;
            public double time;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static bool inFrame;
        static string pendingLevel;
        static AsyncOperation pendingLevelOperation;
        const double Epsilon = 1E-06;

        // What scripts threw during frames; each is also written to standard error, and the
        // frame goes on, as in Unity.
        public static readonly List<Exception> exceptions = new List<Exception>();

        // Runs one frame: Start (first frame of a script), Update, Invokes, coroutines,
        // LateUpdate, OnGUI, then the Destroys and the scene load asked for during the frame.
        public static void Step()
        {
            inFrame = true;
            try
            {
                Time.Advance();
                Input.BeginFrame();
                MonoBehaviour[] list = behaviours.ToArray();
                foreach (MonoBehaviour b in list)
                {
                    if (IsRunning(b) && !b.started)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                }
                Input.SendMessages();
                // No FixedUpdate is sent in this stub, unlike Unity, which runs FixedUpdate at
                // fixed time steps ahead of Update.
                foreach (MonoBehaviour b in list)
                {
                    if (IsRunning(b) && b.started) Send(b, "Update");
                }
                RunInvokes();
                RunCoroutines();
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    if (IsRunning(b) && b.started) Send(b, "LateUpdate");
                }
                GUI.BeginPass();
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    // OnGUI is sent once a frame in this stub, unlike Unity, which calls it
                    // several times a frame: at least once for a layout event and once for a
                    // repaint event, and once more for each input event.
                    if (IsRunning(b) && b.started) Send(b, "OnGUI");
                }
                GUI.EndPass();
                RunDestroys();
                Input.EndFrame();
            }
            finally
            {
                inFrame = false;
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                AsyncOperation operation = pendingLevelOperation;
                pendingLevel = null;
                pendingLevelOperation = null;
                BuildLevel(level, operation);
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        // Destroys every object, DontDestroyOnLoad ones too, and clears the engine's state. The
        // host's settings (data folders, scene loader, resources folder) stay.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingLevel = null;
            pendingLevelOperation = null;
            inFrame = false;
            exceptions.Clear();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Resources.ClearCache();
            PlayerPrefs.Forget();
            Application.loadedLevelName = "";
            Application.openedURLs.Clear();
        }

        static bool IsRunning(MonoBehaviour b)
        {
            return !b.destroyed && b.onEnableSent;
        }

        static void Send(MonoBehaviour b, string message)
        {
            Messages.Call(b, Messages.Find(b.GetType(), message, true), null, false);
        }

        internal static void Report(Exception e)
        {
            exceptions.Add(e);
            Debug.LogException(e);
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed) yield return go;
            }
        }

        internal static void AddBehaviour(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !c.gameObject.isAsset) behaviours.Add(b);
        }

        // Sends Awake, OnEnable and OnDisable to the scripts of the object and its children
        // whose state changed (the object became active or inactive, a script was switched or
        // added). A script of an inactive object loses its coroutines.
        internal static void RefreshActive(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) Refresh(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                RefreshActive(child.gameObject);
            }
        }

        static bool IsLive(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            return !b.destroyed && !go.destroyed && !go.isAsset && go.activeInHierarchy;
        }

        static void Refresh(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (IsLive(b) && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            bool on = IsLive(b) && b.enabledValue;
            if (on && !b.onEnableSent)
            {
                b.onEnableSent = true;
                Send(b, "OnEnable");
            }
            else if (!on && b.onEnableSent)
            {
                b.onEnableSent = false;
                Send(b, "OnDisable");
            }
            if (!IsLive(b) && b.awoken) StopCoroutines(b);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            GameObject go = owner.gameObject;
            if (go != null && !go.isAsset && !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + go.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.owner = owner;
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName = null)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == (object)owner && (methodName == null || co.methodName == methodName)) co.done = true;
            }
        }

        // Runs the routine to its next yield and notes what it waits for.
        static void Advance(Coroutine co)
        {
            while (true)
            {
                if (co.stack.Count == 0)
                {
                    co.done = true;
                    return;
                }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    co.done = true;
                    Report(e);
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    continue;
                }
                object current = top.Current;
                co.waitFor = null;
                co.resumeFrame = Time.frameCount + 1;
                co.resumeTime = 0;
                if (current is IEnumerator)
                {
                    co.stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is WaitForSeconds) co.resumeTime = Time.now + ((WaitForSeconds)current).seconds;
                else if (current is Coroutine || current is AsyncOperation || current is WWW) co.waitFor = current;
                return;
            }
        }

        static bool IsReady(Coroutine co)
        {
            if (co.waitFor is Coroutine) return ((Coroutine)co.waitFor).done;
            if (co.waitFor is AsyncOperation) return ((AsyncOperation)co.waitFor).isDone;
            if (co.waitFor is WWW) return ((WWW)co.waitFor).isDone;
            return Time.frameCount >= co.resumeFrame && Time.now + Epsilon >= co.resumeTime;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.owner.destroyed) co.done = true;
                if (!co.done && IsReady(co)) Advance(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        internal static void AddInvoke(MonoBehaviour target, string methodName, float time, float repeatRate)
        {
            InvokeCall call = new InvokeCall();
            call.target = target;
            call.methodName = methodName;
            call.time = Time.now + time;
            call.repeatRate = repeatRate;
            invokes.Add(call);
        }

        internal static void CancelInvoke(MonoBehaviour target, string methodName)
        {
            invokes.RemoveAll(call => call.target == (object)target && (methodName == null || call.methodName == methodName));
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.ToArray())
            {
                if (!invokes.Contains(call)) continue;
                if (call.target.destroyed)
                {
                    invokes.Remove(call);
                    continue;
                }
                if (Time.now + Epsilon < call.time) continue;
                if (call.repeatRate > 0f) call.time += call.repeatRate;
                else invokes.Remove(call);
                Messages.Call(call.target, Messages.Find(call.target.GetType(), call.methodName, true), null, false);
            }
        }

        internal static void QueueDestroy(Object target, double time)
        {
            PendingDestroy d = new PendingDestroy();
            d.target = target;
            d.time = time;
            destroys.Add(d);
        }

        static void RunDestroys()
        {
            foreach (PendingDestroy d in destroys.ToArray())
            {
                if (Time.now + Epsilon >= d.time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            GameObject go = target as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is Transform)) DestroyComponent(c);
                }
                go.transform.SetParentOnly(null);
                go.transform.MarkDestroyed();
                go.MarkDestroyed();
                objects.Remove(go);
                return;
            }
            Component component = target as Component;
            // Destroying a Transform does nothing and logs nothing in this stub, unlike Unity,
            // which logs an error saying to destroy the game object instead.
            if (component is Transform) return;
            if (component != null)
            {
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
                return;
            }
            target.MarkDestroyed();
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (b.onEnableSent)
                {
                    b.onEnableSent = false;
                    Send(b, "OnDisable");
                }
                if (b.awoken) Send(b, "OnDestroy");
                behaviours.Remove(b);
            }
            c.MarkDestroyed();
        }

        // The player quits: the live scripts get OnApplicationQuit.
        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (IsRunning(b)) Send(b, "OnApplicationQuit");
            }
        }

        // Unloads the scene (all but the DontDestroyOnLoad objects) and has the host build the
        // new one. An asynchronous load, or one asked for during a frame, waits for the frame's end.
        internal static void LoadLevel(string name, AsyncOperation operation)
        {
            if (inFrame || operation != null)
            {
                pendingLevel = name;
                pendingLevelOperation = operation;
                return;
            }
            BuildLevel(name, null);
        }

        static void BuildLevel(string name, AsyncOperation operation)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            }
            Application.loadedLevelName = name;
            Time.LevelLoaded();
            if (Application.sceneLoader != null) Application.sceneLoader(name);
            if (operation != null) operation.done = true;
        }
    }
}
