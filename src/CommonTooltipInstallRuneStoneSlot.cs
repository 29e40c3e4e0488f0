using UnityEngine;

public class CommonTooltipInstallRuneStoneSlot : BackpackSlot
{
    public override void OnLeftButtonClick()
    {
    }

    public override void OnRightButtonClick()
    {
        // Right-clicking the install slot cancels the selection and returns the stone to its
        // button.
        CommonTooltip.Instance.instalRuneStone.Select = null;
    }

    public override BackpackSlot Replace(BackpackSlot item)
    {
        if (item == null)
        {
            return this;
        }
        // Only an exact CommonTooltipInstallRuneStoneButton is accepted, and only while at least
        // one of its stones is shown as available, as a right-click asks. Subclasses and other
        // slots are ignored.
        if (item.GetType() == typeof(CommonTooltipInstallRuneStoneButton))
        {
            CommonTooltipInstallRuneStoneButton runeButton = item as CommonTooltipInstallRuneStoneButton;
            if (runeButton.DisplayRuneNum > 0)
            {
                CommonTooltip.Instance.instalRuneStone.Select = runeButton;
            }
            return null;
        }
        return null;
    }

    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName)
    {
    }
}
