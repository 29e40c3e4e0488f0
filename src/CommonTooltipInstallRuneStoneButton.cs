/*
 * Backpack slot showing one rune stone kind and how many are available. FitByType looks up the
 * matching user star attribute, sets both sprites and shows its count. Each write to
 * DisplayRuneNum also rewrites the number label. The install panel lowers this number while the
 * button is selected, and RefreshDisplayNumByAttr puts back the stored count.
 */
using UnityEngine;

public class CommonTooltipInstallRuneStoneButton : BackpackSlot
{
    public int DisplayRuneNum
    {
        get
        {
            return mRuneNum;
        }
        set
        {
            mRuneNum = value;
            RefreshDisplayRuneNum();
        }
    }

    public SceneStarType type;
    public SceneStarSubType subType;
    public UILabel numberLabel;
    [HideInInspector]
    public UserStarsAttribute runeAttr;
    private int mRuneNum;

    public void FitByType()
    {
        // The next lines read runeAttr without a null check, so the lookup has to find an entry
        // for this type and subtype.
        runeAttr = UserStarsAttribute.GetStarAttrByType(GameData.userStarsList, type, subType);
        background.spriteName = RuneStoneMono.GetRuneStoneBgName(type);
        icon.spriteName = RuneStoneMono.GetRuneName(type, subType);
        DisplayRuneNum = runeAttr.starNums;
        RefreshDisplayNumByAttr();
    }

    /// <summary>
    /// Called by the install panel's Select setter to undo the preview decrement. It is skipped
    /// before FitByType has set runeAttr.
    /// </summary>
    public void RefreshDisplayNumByAttr()
    {
        if (runeAttr != null)
        {
            DisplayRuneNum = runeAttr.starNums;
        }
    }

    public void RefreshDisplayRuneNum()
    {
        numberLabel.text = DisplayRuneNum.ToString();
    }

    /// <summary>
    /// A null item leaves this slot in place. Any item dropped here clears the panel's selection
    /// and returns null.
    /// </summary>
    public override BackpackSlot Replace(BackpackSlot item)
    {
        if (item == null)
        {
            return this;
        }
        else
        {
            CommonTooltip.Instance.instalRuneStone.Select = null;
            return null;
        }
    }

    public override void OnRightButtonClick()
    {
        // Reselecting the current button is ignored, and a button showing zero cannot be selected.
        if (CommonTooltip.Instance.instalRuneStone.Select != this && DisplayRuneNum > 0)
        {
            CommonTooltip.Instance.instalRuneStone.Select = this;
        }
    }

    public override void OnLeftButtonClick()
    {
    }

    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
    }
}
