// Stand-in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle). Nothing is
// drawn: the engine loop runs the scripts' OnGUI once a frame, the texts of the labels drawn in
// that pass are kept, and a button whose text the host queued is pressed (returns true) in the
// next pass.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }

    [Serializable]
    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    [Serializable]
    public class GUIStyle
    {
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        static readonly List<string> queuedButtons = new List<string>();
        static readonly List<string> pressedButtons = new List<string>();

        // The texts of the labels drawn in the last OnGUI pass.
        public static readonly List<string> labels = new List<string>();

        // The button with this text is pressed in the next OnGUI pass.
        public static void QueueButton(string text)
        {
            queuedButtons.Add(text);
        }

        public static bool Button(Rect position, string text)
        {
            return pressedButtons.Remove(text);
        }

        public static void Label(Rect position, string text)
        {
            labels.Add(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add(text);
        }

        internal static void BeginPass()
        {
            labels.Clear();
            pressedButtons.AddRange(queuedButtons);
            queuedButtons.Clear();
        }

        internal static void EndPass()
        {
            pressedButtons.Clear();
        }

        internal static void Reset()
        {
            queuedButtons.Clear();
            EndPass();
            labels.Clear();
        }
    }

    public static class GUILayout
    {
        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }

        public static bool Button(string text)
        {
            return GUI.Button(new Rect(), text);
        }

        public static void Label(string text)
        {
            GUI.Label(new Rect(), text);
        }
    }
}
