/*
 * Shows a tombstone's HP, MP and up to two equipment slots; the caller sets mHp, mMp and the two
 * equip attributes before Show.
 */
using UnityEngine;

public class CommonTooltipTombStone : CommonTooltipPanelBase
{
    public UILabel hpLabel;
    public UILabel mpLabel;
    public UIGrid grid;
    public BackpackItemSlot slot1;
    public BackpackItemSlot slot2;

    [HideInInspector]
    public int mHp;
    [HideInInspector]
    public int mMp;
    [HideInInspector]
    public EquipAttribute mEquipAttr1;
    [HideInInspector]
    public EquipAttribute mEquipAttr2;

    protected override void Begin()
    {
        base.Begin();

        hpLabel.text = mHp.ToString();
        mpLabel.text = mMp.ToString();

        // A slot is shown and refreshed only when IsEquipExist accepts its attribute; otherwise it
        // is hidden.
        if (BackpackSlot.IsEquipExist(mEquipAttr1))
        {
            slot1.gameObject.SetActive(true);
            slot1.attr = mEquipAttr1;
            slot1.RefreshSlotByEquipAttr(true);
        }
        else
        {
            slot1.gameObject.SetActive(false);
        }

        if (BackpackSlot.IsEquipExist(mEquipAttr2))
        {
            slot2.gameObject.SetActive(true);
            slot2.attr = mEquipAttr2;
            slot2.RefreshSlotByEquipAttr(true);
        }
        else
        {
            slot2.gameObject.SetActive(false);
        }

        // Lays the slots out again after their visibility has changed.
        grid.Reposition();
    }

    /// <summary>
    /// Left empty so that the mask does not close this panel.
    /// </summary>
    public override void OnBgMaskClick()
    {

    }
}
