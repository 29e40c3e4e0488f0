/*
 * Describes a prop in a queued tooltip; the caller fills attr, mIndex and propUseCount before
 * Show. In the tutorial only the tutorial button is offered, and closing may advance the tutorial
 * one step.
 */
using UnityEngine;

public class CommonTooltipProp : CommonTooltipPanelBase
{
    /// <summary>
    /// Set it before closing to advance the tutorial once; End clears it.
    /// </summary>
    public static bool addTutorialIndexWhenClose = false;

    public UILabel nameLabel;
    public UILabel detailLabel;
    public UISprite iconSprite;
    public UIButton confirmBtn;
    public UIButton closeBtn;
    public UIButton tutorialBtn;

    [HideInInspector]
    public PropAttribute attr;
    [HideInInspector]
    public int mIndex;
    [HideInInspector]
    public int propUseCount = 0;

    protected override void Begin()
    {
        base.Begin();

        nameLabel.text = attr.name;
        // The [ffb30e]...[-] tags colour the cost and use-count line, and propUseCount fills the
        // localized format string.
        detailLabel.text = attr.detail + "\n[ffb30e]" + attr.GetCost() + "," + string.Format(Localization.Get("at_use_count"), propUseCount) + "[-]";
        iconSprite.spriteName = attr.spriteName;

        if (GameData.curSceneType == SceneType.eTutorial)
        {
            this.tutorialBtn.gameObject.SetActive(true);
            this.confirmBtn.gameObject.SetActive(false);
            this.closeBtn.gameObject.SetActive(false);
        }
        else
        {
            this.tutorialBtn.gameObject.SetActive(false);
            this.confirmBtn.gameObject.SetActive(true);
            this.closeBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Throwing hides the prop's panel at mIndex, when one is found, before the tooltip closes.
    /// </summary>
    public void OnThrowBtnClick()
    {
        GameObject go = PropUIManager.GetPropPanel(mIndex);
        if (go != null)
        {
            go.SetActive(false);
        }
        UnShow();
    }

    protected override void End()
    {
        base.End();

        if (GameData.curSceneType == SceneType.eTutorial && addTutorialIndexWhenClose)
        {
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
    }
}
