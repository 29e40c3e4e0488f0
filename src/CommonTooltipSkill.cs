/*
 * Shows a skill's name, detail, icon and new badge from fields the caller sets before Show. In the
 * tutorial scene, End advances the tutorial once when this class's static flag is set.
 */
using UnityEngine;

public class CommonTooltipSkill : CommonTooltipPanelBase
{
    /// <summary>
    /// Separate from the flags in the other tooltip classes; End resets it.
    /// </summary>
    public static bool addTutorialIndexWhenClose = false;

    public UISprite skillSprite;
    public UILabel skillNameLabel;
    public UILabel skillDetailLabel;
    public GameObject isNewObj;

    [HideInInspector]
    public string mSkillName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public string mIconName;
    [HideInInspector]
    public bool mIsNew;

    protected override void Begin()
    {
        base.Begin();
        skillNameLabel.text = mSkillName;
        skillDetailLabel.text = mDetail;
        skillSprite.spriteName = mIconName;
        isNewObj.SetActive(mIsNew);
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
