// Stand-in for the Dialogue System's Unity GUI dialogue UI. Conversations here have no lines, so
// the dialogue system never shows anything on it; it draws nothing.
using UnityEngine;

namespace PixelCrushers.DialogueSystem.UnityGUI
{
    public class UnityDialogueUI : MonoBehaviour
    {
        public virtual void Awake() { }

        public virtual void Start() { }

        public virtual void Update() { }

        public virtual void Open() { }

        public virtual void Close() { }

        /// <summary>
        /// This stub shows nothing, unlike the Dialogue System's UI, which displays the message for
        /// the given duration.
        /// </summary>
        public virtual void ShowAlert(string message, float duration) { }

        public virtual void HideAlert() { }

        public virtual void ShowSubtitle(Subtitle subtitle)
        {
            SetSubtitle(subtitle, true);
        }

        public virtual void HideSubtitle(Subtitle subtitle)
        {
            SetSubtitle(subtitle, false);
        }

        protected virtual void SetSubtitle(Subtitle subtitle, bool value) { }

        public virtual void HideContinueButton(Subtitle subtitle) { }

        public virtual void ShowResponses(Subtitle subtitle, Response[] responses, float timeout) { }

        public virtual void HideResponses() { }

        public virtual void ShowQTEIndicator(int index) { }

        public virtual void HideQTEIndicator(int index) { }

        public virtual void OnClick(object data) { }

        public virtual void OnContinue() { }

        public virtual void SetPCPortrait(Texture2D portraitTexture, string portraitName) { }
    }
}
