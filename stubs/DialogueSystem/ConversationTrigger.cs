// Stand-in for the Dialogue System's ConversationTrigger: starts its conversation when its object
// starts.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
    public class ConversationTrigger : MonoBehaviour
    {
        public string conversation;

        void Start()
        {
            DialogueManager.StartConversation(conversation);
        }
    }
}
