/*
 * Shows one equipment slot of the furnace and links it to the backpack item slot the equipment
 * came from. Dropping an item slot copies its EquipAttribute here and records that slot's
 * itemPosition in originPosition. A right click writes the attribute back to that item slot and
 * clears this one. Each change to the contents asks furnaceEquipPanel to recalculate its furnace
 * rate.
 */
using System;
using UnityEngine;

public class BackpackFuranceSlot : BackpackSlot
{ 
    public UISprite itemColorSprite;

    /// <summary>
    /// Frame sprite names, indexed in EquipQuality order: normal, magic, rare, unique.
    /// </summary>
    private static string[] itemColors = new string[4] { "furnace_things_color_W", "furnace_things_color_B", "furnace_things_color_O", "furnace_things_color_P" };
    public UISprite maskSprite;
    /// <summary>
    /// Index in backpack.itemSlotList of the item slot this equipment came from; -1 means none, and
    /// right clicks are then ignored.
    /// </summary>
    public int originPosition = -1;
    
    /// <summary>
    /// With equipment present, shows the icon and mask and turns on the disabled overlay when the
    /// hero fails attr.IsfitRequire. It picks the frame by quality, and an unlisted quality keeps
    /// the old frame. The icon is drawn at full alpha when isOpacity is true and at 0.5 otherwise.
    /// Without equipment, it hides the icon, mask and overlay and resets the frame to the normal
    /// colour.
    /// </summary>
    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
        if (IsEquipExist(attr))
        {
            Hero hero = Hero.GetInstance();
            if (!attr.IsfitRequire(hero))
            {
                disableSprite.gameObject.SetActive(true);
            }
            else
            {
                disableSprite.gameObject.SetActive(false);
            }
            icon.gameObject.SetActive(true);
            icon.spriteName = attr.spriteName;
            maskSprite.gameObject.SetActive(true);
            switch (attr.quality)
            {
                case EquipQuality.eNormal:
                    itemColorSprite.spriteName = itemColors[0];
                    break;
                case EquipQuality.eMagic:
                    itemColorSprite.spriteName = itemColors[1];
                    break;
                case EquipQuality.eRare:
                    itemColorSprite.spriteName = itemColors[2];
                    break;
                case EquipQuality.eUnique:
                    itemColorSprite.spriteName = itemColors[3];
                    break;
                default:
                    break;
            }

            this.isInOpacity = isOpacity;
            if (isOpacity)
            {
                icon.alpha = 1.0f;
            }
            else
            {
                icon.alpha = 0.5f;
            }
        }
        else
        {
            icon.gameObject.SetActive(false);
            maskSprite.gameObject.SetActive(false);
            itemColorSprite.spriteName = itemColors[0];
            disableSprite.gameObject.SetActive(false);
        }
    }
    
    public override void OnLeftButtonClick()
    {
    }

    public override void OnRightButtonClick()
    {
        BackpackItemSlot itemSlot = originPosition >= 0 ? backpack.itemSlotList[originPosition] : null;
        if (itemSlot != null)
        {
            // Writes the attribute back to the original item slot before this slot is cleared and
            // the rate is recomputed.
            itemSlot.attr = attr;
            itemSlot.RefreshSlotByEquipAttr(true);
            originPosition = -1;
            attr = null;
            RefreshSlotByEquipAttr(true);
            backpack.furnaceEquipPanel.CalculateFuranceRate();
        }
    }

    public override BackpackSlot Replace(BackpackSlot item)
    { 
        // A null drop with equipment present redraws at half alpha, recomputes the rate and
        // returns this slot; with no equipment the null is returned.
        if (item == null)
        {
            if (IsEquipExist(attr))
            {
                RefreshSlotByEquipAttr(false);
                backpack.furnaceEquipPanel.CalculateFuranceRate();
                return this;
            }
            return item;
        }

        // Dropped on itself: the slot is only redrawn at full alpha.
        if (item.Equals(this))
        {
            item.RefreshSlotByEquipAttr(true);
            return null;
        }
        if (item.GetType() == typeof(BackpackItemSlot))
        {
            BackpackItemSlot itemSlot = item as BackpackItemSlot;
            // If this slot is occupied, or the furnace panel already holds this equipment, the
            // item is handed back unchanged.
            if (IsEquipExist(attr))
            {
                return item;
            }
            if (backpack.furnaceEquipPanel.ContainsItem(itemSlot.attr))
            {
                return item;
            }
            attr = item.attr;

            originPosition = itemSlot.itemPosition;
            RefreshSlotByEquipAttr(true);
            item.RefreshSlotByEquipAttr(true);
            backpack.furnaceEquipPanel.CalculateFuranceRate();
            return null;
        }
        else if (item.GetType() == typeof(BackpackFuranceSlot))
        {
            // Items from another furnace slot, or from any other slot type, are returned without
            // change.
            return item;
        }
        else
        {
            return item;
        }
    }
}
