// Stand-in for the Dialogue System's controller component (on the scene's "Dialogue Manager"
// object).
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class DialogueSystemController : MonoBehaviour
    {
        public DisplaySettings displaySettings = new DisplaySettings();

        // A conversation here has no entries and ends as it starts, so none is left running to stop.
        public void StopConversation()
        {
        }
    }
}
