// Stand-in for the Dialogue System's OverrideActorName: the name its object's actor is shown by.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class OverrideActorName : MonoBehaviour
    {
        public string overrideName;
    }
}
