/*
 * Subclass of the Dialogue System's UnityDialogueUI in which every override only calls the base
 * implementation with the same arguments. It therefore behaves exactly like the base UI, and each
 * method is a place to add event-specific behavior around the base call.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.UnityGUI;
using CdEngine;
using Codeplex.Data;

class EventDialogueUI : UnityDialogueUI
{
    /// <summary>
    /// This override keeps the base call; the subclass has no setup of its own, so all
    /// initialisation comes from base.Awake.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void HideAlert()
    {
        base.HideAlert();
    }

    public override void HideContinueButton(Subtitle subtitle)
    {
        base.HideContinueButton(subtitle);
    }

    public override void HideQTEIndicator(int index)
    {
        base.HideQTEIndicator(index);
    }

    public override void HideResponses()
    {
        base.HideResponses();
    }

    public override void HideSubtitle(Subtitle subtitle)
    {
        base.HideSubtitle(subtitle);
    }

    public override void OnClick(object data)
    {
        base.OnClick(data);
    }

    public override void OnContinue()
    {
        base.OnContinue();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void SetPCPortrait(Texture2D portraitTexture, string portraitName)
    {
        base.SetPCPortrait(portraitTexture, portraitName);
    }

    /// <summary>
    /// SetSubtitle is protected in the base class, and C# requires an override to keep the same
    /// access, so this one must stay protected.
    /// </summary>
    protected override void SetSubtitle(Subtitle subtitle, bool value)
    {
        base.SetSubtitle(subtitle, value);
    }

    public override void ShowAlert(string message, float duration)
    {
        base.ShowAlert(message, duration);
    }

    public override void ShowQTEIndicator(int index)
    {
        base.ShowQTEIndicator(index);
    }

    public override void ShowResponses(Subtitle subtitle, Response[] responses, float timeout)
    {
        base.ShowResponses(subtitle, responses, timeout);
    }

    public override void ShowSubtitle(Subtitle subtitle)
    {
        base.ShowSubtitle(subtitle);
    }

    public override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();
    }
}
