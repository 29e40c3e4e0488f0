/*
 * Panel for choosing one rune stone to install. Begin refreshes each stone button from the user's
 * star list and clears the selection. Choosing a button, by right-click or by dropping it on the
 * install slot, lowers that button's shown count by one and copies its sprites into the slot.
 * Switching or clearing restores the previous button's count from its attribute, so the shown
 * count is only a preview. Confirm then spends one stone from the stored count and reports its
 * type and subtype by reflection to the target.
 */
using System;
using UnityEngine;

public class CommonTooltipInstalRuneStone : CommonTooltipPanelBase
{
    /// <summary>
    /// Unlike the hero status setter, this one has no equality check. Reassigning the same button
    /// restores and then decrements again: stored 3 shows 2 after the first select, and still 2
    /// after a repeat.
    /// </summary>
    public CommonTooltipInstallRuneStoneButton Select
    {
        get
        {
            return mSelect;
        }
        set
        {
            if (mSelect != null)
            {
                mSelect.RefreshDisplayNumByAttr();
            }
            mSelect = value;
            if (value != null)
            {
                // Preview only: stored 3 is displayed as 2, while runeAttr.starNums stays 3 until
                // confirm.
                value.DisplayRuneNum--;
                installSlot.background.gameObject.SetActive(true);
                installSlot.icon.gameObject.SetActive(true);
                installSlot.background.spriteName = value.background.spriteName;
                installSlot.icon.spriteName = value.icon.spriteName;
            }
            else
            {
                installSlot.background.gameObject.SetActive(false);
                installSlot.icon.gameObject.SetActive(false);
            }
        }
    }

    public UILabel nameLabel;
    public UILabel detailLabel;
    public CommonTooltipInstallRuneStoneSlot installSlot;
    public CommonTooltipInstallRuneStoneButton[] runeStones;
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public UnityEngine.Object mTarget;
    private CommonTooltipInstallRuneStoneButton mSelect;

    protected override void Begin()
    {
        base.Begin();
        nameLabel.text = mName;
        detailLabel.text = mDetail +"\n"+Localization.Get("at_drag_to_install_rune_stone");
        for (int i = 0; i < runeStones.Length; i++)
        {
            runeStones[i].FitByType();
        }
        // Hides the install slot sprites. FitByType has already reset the counts, so nothing is
        // left to restore.
        Select = null;
    }

    public void OnConfirmClick()
    {
        // Without a selection, confirm does nothing and the panel stays open.
        if (Select != null)
        {
            Select.runeAttr.starNums--;
            Select.runeAttr.UpdateData();
            // The target needs a public method of this name taking the main type and subtype, in
            // that order.
            SendInvokeMethod(mTarget, "OnSelectRuneStone", Select.runeAttr.mainType, Select.runeAttr.subType);
            UnShow();
        }
    }

    public void OnCancelClick()
    {
        UnShow();
    }

    /// <summary>
    /// Does nothing for a null target or a missing public method, and passes both values as the
    /// call's arguments.
    /// </summary>
    private void SendInvokeMethod(UnityEngine.Object target, string methodName, SceneStarType type, SceneStarSubType subType)
    {
        if (target != null)
        {
            System.Type type2 = target.GetType();
            System.Reflection.MethodInfo method = type2.GetMethod(methodName);
            if (method != null)
            {
                method.Invoke(target, new object[]
                {
                    type,
                    subType
                });
            }
        }
    }

    /// <summary>
    /// Left empty, so a click on the background mask does nothing here.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }
}
