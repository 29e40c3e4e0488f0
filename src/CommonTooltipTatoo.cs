/*
 * Lists the hero's learned god buffs as tattoo buttons and shows the name and detail of the
 * selected one. Begin rebuilds the buttons with RefreshView before the base class activates the
 * panel. The Select setter moves the highlight and fills the labels in Chinese or English.
 */
using UnityEngine;
using System;

public class CommonTooltipTatoo : CommonTooltipPanelBase
{
    public CommonTooltipTattooButton[] buttonList;

    public UILabel nameLabel;
    public UILabel detailLabel;

    private CommonTooltipTattooButton mSelectButton;

    public CommonTooltipTattooButton Select
    {
        get
        {
            return mSelectButton;
        }
        set
        {
            if (mSelectButton != null)
            {
                mSelectButton.selectedSprite.gameObject.SetActive(false);
            }
            mSelectButton = value;
            if (value != null)
            {
                value.selectedSprite.gameObject.SetActive(true);
                if (GameData.forceChinese)
                {
                    nameLabel.text = value.Attr.name;
                    detailLabel.text = value.Attr.detail;
                }
                else
                {
                    nameLabel.text = value.Attr.nameEn;
                    detailLabel.text = value.Attr.detailEn;
                }
            }
            else
            {
                nameLabel.text = "";
                // With no selection, the detail stays blank once the current god's unlock level is
                // 2 or more; otherwise, or when there is no god, it says that tattoos cannot be
                // used.
                if (GodAttribute.curGod != null && GodAttribute.curGod.GetUnLockLevel() >= 2)
                {
                    detailLabel.text = "";
                }
                else
                {
                    detailLabel.text = Localization.Get("at_can_not_use_tattoo");
                }
            }
        }
    }

    public void RefreshView()
    {
        GodAttribute god = GodAttribute.curGod;
        // Example: 5 buttons and 3 learned skills show buttons 0 to 2 and hide 3 and 4. Skills
        // beyond the button count are not shown, and with no god every button is hidden.
        for (int i = 0; i < buttonList.Length; i++)
        {
            if (god == null)
            {
                buttonList[i].gameObject.SetActive(false);
            }
            else if(i < Hero.GetInstance().godLearnedSkillList.Count)
            {
                buttonList[i].gameObject.SetActive(true);
                buttonList[i].iconSprite.spriteName = Hero.GetInstance().godLearnedSkillList[i].godBuff.iconName;
                buttonList[i].Attr = Hero.GetInstance().godLearnedSkillList[i].godBuff;
            }
            else
            {
                buttonList[i].gameObject.SetActive(false);
            }

        }
        // Clears any old highlight and resets the labels to the empty state.
        Select = null;
    }

    protected override void Begin()
    {
        RefreshView();
        base.Begin();
    }
}
