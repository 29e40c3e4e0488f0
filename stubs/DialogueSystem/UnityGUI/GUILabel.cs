// Stand-in for the Dialogue System's Unity GUI label: its text and the table that localizes it.
// It draws nothing.
using UnityEngine;

namespace PixelCrushers.DialogueSystem.UnityGUI
{
    public class GUILabel : MonoBehaviour
    {
        public string text = string.Empty;
        public LocalizedTextTable localizedText;
    }
}
