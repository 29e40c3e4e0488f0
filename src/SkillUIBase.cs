/*
 * Shared base for skill bar buttons. It holds the slot's skill and count widgets, a static
 * actionObj for the actor a skill acts on, and a static enable switch that is mirrored onto the
 * skill panel. Each frame, a button with a skill is enabled exactly when the hero's mp covers its
 * cost.
 */
using UnityEngine;

public class SkillUIBase : UIBase {
    public static Actor actionObj = null;

    public SkillBase skill;

    public UILabel countLabel;
    public UISprite countSprite;

    public UISprite disableSprite;

    public UIButton imageButton;

    /// <summary>
    /// A count of 0 hides both widgets. Otherwise the sprite's alpha rises with the ratio: 3 of 6
    /// gives 0.6, and a full count gives 0.7.
    /// </summary>
    public void SetCountLabelValue(int cnt, int maxCount) {
        countLabel.text = cnt.ToString();
        if (cnt == 0) {
            countSprite.gameObject.SetActive(false);
            countLabel.gameObject.SetActive(false);
        } else {
            countSprite.gameObject.SetActive(true);
            countLabel.gameObject.SetActive(true);
            countSprite.alpha = 0.5f + 0.2f * ((float)cnt / maxCount);
        }
    }

    /// <summary>
    /// A new round starts with the skills enabled as given and no actor acted on.
    /// </summary>
    public static void NewRoundInit(bool isEnable) {
        actionObj = null;
        SetEnableState(isEnable);
    }

    /// <summary>
    /// Hides UIBase's version; it sets the shared flag and passes it to the skill panel when one
    /// exists.
    /// </summary>
    public static new void SetEnableState(bool flag) {
        UIBase.isEnable = flag;
        if (SkillPanel.mInstance != null) {
            SkillPanel.mInstance.SetSkillEnable(flag);
        }
    }

    #region >>Monobehaviour

    // Update is called once per frame
    void Update() {
        Hero hero = Hero.GetInstance();
        if (skill != null && skill.attr != null
            && hero != null) {
            if (hero.mp >= skill.attr.mpCost) {
                imageButton.isEnabled = true;
            } else {
                imageButton.isEnabled = false;
            }
        }
    }
    #endregion
}
