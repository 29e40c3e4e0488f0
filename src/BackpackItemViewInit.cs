/*
 * Sets up an item view on Start: it hides every button and both equipment views, then shows them
 * according to which of the two attrs has a known slot. slot is drawn with isWearing true and
 * itemSlot with false. When both are known, slot sits on the left and itemSlot on the right; when
 * only one is known, it takes the left position. backpack.type decides whether the wear or the
 * add-to-furnace button appears next to sell.
 */
using UnityEngine;

/// <summary>
/// 背包物品视图节点
/// </summary>
public class BackpackItemViewInit : MonoBehaviour
{
    /// <summary>
    /// 装备视图
    /// </summary>
    public Equip slot;

    /// <summary>
    /// 装备视图
    /// </summary>
    public Equip itemSlot;

    /// <summary>
    /// 装配按钮
    /// </summary>
    public GameObject wearBtn;

    /// <summary>
    /// 丢弃按钮
    /// </summary>
    public GameObject dropBtn;

    /// <summary>
    /// 出售按钮
    /// </summary>
    public GameObject sellBtn;

    /// <summary>
    /// 添加到熔炉
    /// </summary>
    public GameObject addFuranceBtn;

    /// <summary>
    /// Only its type is read, to choose between the wear and the add-to-furnace buttons.
    /// </summary>
    public BackpackInit backpack;

	// Use this for initialization
	void Start ()
	{
        Debug.Log("itemview enable");
        //装备按钮
        UILabel wearBtnLabel = wearBtn.transform.GetChild(1).GetComponent<UILabel>();
        // Each button's label is taken from its second child, so GetChild(1) needs at least two
        // children. A missing UILabel leaves the text as it was.
        if (wearBtnLabel != null) {
            wearBtnLabel.text = GameData.gameLocalization[LocalizationType.eEquip];
        }

        //卸下按钮
        UILabel dropBtnLabel = dropBtn.transform.GetChild(1).GetComponent<UILabel>();
        if (dropBtnLabel != null) {
            dropBtnLabel.text = GameData.gameLocalization[LocalizationType.eUnequip];
        }

        //出售按钮
        UILabel sellBtnLabel = sellBtn.transform.GetChild(1).GetComponent<UILabel>();
        if (sellBtnLabel != null) {
            sellBtnLabel.text = GameData.gameLocalization[LocalizationType.eSell];
        }
        
        // Everything is hidden first, so only the cases below turn anything on. When neither attr
        // has a known slot, the view stays empty.
        wearBtn.SetActive(false);
        dropBtn.SetActive(false);
        sellBtn.SetActive(false);
        addFuranceBtn.SetActive(false);

        slot.gameObject.SetActive(false);
        itemSlot.gameObject.SetActive(false);
        //显示已装配物品
        if (slot.attr.slot != EquipSlot.eUnknow && itemSlot.attr.slot != EquipSlot.eUnknow) {
            slot.gameObject.SetActive(true);
            RefreshContent(slot, true, new Vector3(-333f, 0f, -1f));

            itemSlot.gameObject.SetActive(true);
            RefreshContent(itemSlot, false, new Vector3(333f, 0f, -1f));

            if (backpack.type == BackpackType.eBackpack) {
                wearBtn.SetActive(true);
            } else if (backpack.type == BackpackType.eFurnaceEquip) {
                addFuranceBtn.SetActive(true);
            }
            sellBtn.SetActive(true);
        }

        //显示已装配物品
        if (slot.attr.slot != EquipSlot.eUnknow && itemSlot.attr.slot == EquipSlot.eUnknow) {
            slot.gameObject.SetActive(true);
            RefreshContent(slot, true, new Vector3(-333f, 0f, -1f));
            // With only a worn item, just the unequip button is offered, with no sell.
            dropBtn.SetActive(true);
        }

        //显示背包物品
        if (slot.attr.slot == EquipSlot.eUnknow && itemSlot.attr.slot != EquipSlot.eUnknow) {
            itemSlot.gameObject.SetActive(true);
            RefreshContent(itemSlot, false, new Vector3(-333f, 0f, -1f));

            if (backpack.type == BackpackType.eBackpack) {
                wearBtn.SetActive(true);
            } else if (backpack.type == BackpackType.eFurnaceEquip) {
                addFuranceBtn.SetActive(true);
            }
            sellBtn.SetActive(true);
        }
	}

    //刷新装备内容
    void RefreshContent(Equip equip, bool isWearing , Vector3 position)
    {
        
    }

}
