// Stand-in for the Unity engine: Input. The host queues keys and clicks; a queued key or button
// is down (and released, for a click) during the next frame, when the UI's event system sends the
// queued messages (OnClick, OnDrag, OnDrop) to the objects under the pointer; an object whose
// collider is off (a disabled button) gets none.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly List<KeyCode> queuedKeys = new List<KeyCode>();
        static readonly List<KeyCode> keysDown = new List<KeyCode>();
        static readonly List<int> queuedButtonsUp = new List<int>();
        static readonly List<int> buttonsUp = new List<int>();
        static readonly List<(GameObject target, string methodName, object value)> queuedMessages = new List<(GameObject, string, object)>();

        public static Vector3 mousePosition { get; set; }

        public static void QueueKey(KeyCode key)
        {
            queuedKeys.Add(key);
        }

        // A click of the mouse button (0 left, 1 right): it goes up during the next frame.
        public static void QueueMouseButtonUp(int button)
        {
            queuedButtonsUp.Add(button);
        }

        // A message of the UI's event system to the object, sent in the next frame before Update.
        public static void QueueMessage(GameObject target, string methodName, object value)
        {
            queuedMessages.Add((target, methodName, value));
        }

        // Whether the UI's event system reaches the object: its collider, where it has one, is on.
        public static bool Reaches(GameObject target)
        {
            Collider col = (Collider)target.FindComponent(typeof(Collider));
            return col == null || col.enabled;
        }

        internal static void SendMessages()
        {
            var messages = queuedMessages.ToArray();
            queuedMessages.Clear();
            foreach (var m in messages)
            {
                try
                {
                    if (!m.target.destroyed && Reaches(m.target)) m.target.SendMessage(m.methodName, m.value, SendMessageOptions.RequireReceiver);
                }
                catch (Exception e)
                {
                    EngineLoop.Report(e);
                }
            }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return buttonsUp.Contains(button);
        }

        internal static void BeginFrame()
        {
            keysDown.AddRange(queuedKeys);
            queuedKeys.Clear();
            buttonsUp.AddRange(queuedButtonsUp);
            queuedButtonsUp.Clear();
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            buttonsUp.Clear();
        }

        internal static void Reset()
        {
            queuedKeys.Clear();
            queuedButtonsUp.Clear();
            queuedMessages.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }
}
