/*
 * A slot on the hero's equipment panel. It draws what is worn, accepts drags from backpack item
 * slots, and moves dual-wield items between the hand slots. Each change updates the slot's attr,
 * the hero's equipList and itemList, and the equip state in EquipDatabase together. attr.PutOn and
 * attr.GetOff are called around these changes. The eRing slot is special: it shows and describes
 * the current god's ring instead of an attr and cannot be unequipped. Drawing the main-hand slot
 * also redraws the slot at equipSlotList index 8.
 */
using System.Collections.Generic;
using UnityEngine;

#region BackpackEquipSlot
public class BackpackEquipSlot : BackpackSlot
{
    public UISprite selectSprite;
	public EquipSlot slotType;
    public List<EquipSlot> externalSlot = new List<EquipSlot>();

    /// <summary>
    /// The ring slot ignores attr and shows the current god's ring, or nothing if there is none.
    /// </summary>
    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
        if (slotType == EquipSlot.eRing)
        {
            if (GodAttribute.curGod == null)
            {
                icon.gameObject.SetActive(false);
            }
            else
            {
                icon.gameObject.SetActive(true);
                icon.spriteName = GodAttribute.curGod.ringSpriteName;
            }
            background.gameObject.SetActive(false);
            disableSprite.gameObject.SetActive(false);
        }
        else if (IsEquipExist(attr))
        {
            Hero hero = Hero.GetInstance();
            // Worn gear that no longer meets the hero's requirements is drawn disabled, and GetOff
            // is called on it. It stays in the slot.
            if (!attr.IsfitRequire(hero))
            {
                disableSprite.gameObject.SetActive(true);
                attr.GetOff(true);
            }
            else
            {
                disableSprite.gameObject.SetActive(false);
            }
            icon.gameObject.SetActive(true);
            icon.spriteName = attr.spriteName;

            background.gameObject.SetActive(true);
            background.spriteName = GetBgSpriteName(attr.quality);

            BackpackEquipSlot offSlot = backpack.equipSlotList[8];
            if (slotType == EquipSlot.eMainHand 
                && offSlot != null)
            {
                // A two-handed main-hand weapon is mirrored into slot index 8 at half alpha.
                // Otherwise that slot redraws its own content at full colour.
                if (attr.weaponByHand == WeaponByHand.eTwoHanded)
                {
                    offSlot.icon.gameObject.SetActive(true);
                    offSlot.icon.spriteName = attr.spriteName;
                    offSlot.icon.color = new Color(1, 1, 1, 0.5f);
                }
                else
                {
                    offSlot.RefreshSlotByEquipAttr(true);
                    offSlot.icon.color = Color.white;
                }
            }

            this.isInOpacity = isOpacity;
            // isOpacity true draws at alpha 1.0, and false at 0.5, as Replace does for a slot left
            // in place.
            if (isOpacity)
            {
                SetAlpha(1.0f);
            }
            else
            {
                SetAlpha(0.5f);
            }
        }
        else
        {
            icon.gameObject.SetActive(false);
            background.gameObject.SetActive(false);
            disableSprite.gameObject.SetActive(false);

            BackpackEquipSlot offSlot = backpack.equipSlotList[8];
            if (slotType == EquipSlot.eMainHand 
                && offSlot != null)
            {
                offSlot.RefreshSlotByEquipAttr(true);
                offSlot.icon.color = Color.white;
            }
        }
    }

    public static string GetBgSpriteName(EquipQuality quality)
    {
        // Maps eNormal, eMagic, eRare and eUnique to slotBgName entries 0 to 3. Any other quality
        // falls back to entry 0.
        string spriteName = slotBgName[0];
        switch (quality)
        {
            case EquipQuality.eNormal:
                spriteName = slotBgName[0];
                break;
            case EquipQuality.eMagic:
                spriteName = slotBgName[1];
                break;
            case EquipQuality.eRare:
                spriteName = slotBgName[2];
                break;
            case EquipQuality.eUnique:
                spriteName = slotBgName[3];
                break;
            default:
                break;
        }
        return spriteName;
    }
	
	/// <summary>
	/// Handles a drop onto this slot. The return value is the slot the caller keeps holding, or
	/// null when the drop is complete. With no dragged item, it returns this slot if it has gear,
	/// dimmed to 0.5 alpha, else null. Dropping onto itself just redraws it.
	/// </summary>
	public override BackpackSlot Replace(BackpackSlot item)
	{
        if (item == null)
        {
            if (IsEquipExist(attr))
            {
                RefreshSlotByEquipAttr(false);
				return this;
            }
			return item;
        }

		if (item.Equals(this))
        {
            item.RefreshSlotByEquipAttr(true);
			return null;
        }

		// The dragged item must fit this slot's own type or one of its externalSlot types.
		if (slotType != item.attr.slot 
		    && !externalSlot.Contains(item.attr.slot)) 
			return item;
		
		if (item.GetType() == typeof(BackpackItemSlot))
		{
			if (slotType == item.attr.slot || externalSlot.Contains(item.attr.slot)) 
			{
				Hero hero = Hero.GetInstance();
				// A two-handed weapon may only go into its own slot type, never an external one.
				if (slotType != item.attr.slot 
				    && item.attr.weaponByHand == WeaponByHand.eTwoHanded)
					return item;
				
				if (item.attr.IsfitRequire(hero))
				{
					// Equips when CanHandEquip allows it outright, or when DropIfCanNotHandEquip
					// returns true.
					if (CanHandEquip(slotType, item.attr) || DropIfCanNotHandEquip(backpack))
					{
                        if (IsEquipExist(attr))//switch equip
						{
                            // The current gear is taken off before the requirement check is
                            // repeated, because removing it can change the hero's stats.
                            hero.equipList[(int)slotType] = null;
							attr.GetOff(true);
							if (item.attr.IsfitRequire(hero))
							{
								EquipAttribute swapAttr = item.attr;
								item.attr = attr;
								attr = swapAttr;
								RefreshSlotByEquipAttr(true);
								hero.equipList[(int)slotType] = attr;
                                // Swap: the old gear goes to the item's backpack position and the
                                // new gear into equipList. EquipDatabase marks the old gear
                                // unequipped and the new gear equipped in this slot.
                                hero.itemList[((BackpackItemSlot)item).itemPosition] = item.attr;
								EquipDatabase.SetEquipState(item.attr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
								attr.PutOn(true);
                                EquipDatabase.SetEquipState(attr.userEquipId, true, hero.isUsingBackupEquip, slotType);
								backpack.RefreshAll();
								item.RefreshSlotByEquipAttr(true);
							}
							else
							{
								// The new gear fails once the old gear is off, so the old gear is
								// put back and worn again.
								CommonTooltip.Instance.ShowToast(Localization.Localize("at_can_not_switch_equip"), 3);
								hero.equipList[(int)slotType] = attr;
								attr.PutOn(true);
							}

                            // The dragged slot now holds the previous gear, so it is returned.
                            return item;
						}
						else//get on
						{
							// Equipping into an empty slot clears the item's backpack position and
							// returns null.
							attr = item.attr;
							item.attr = null;
							RefreshSlotByEquipAttr(true);
                            item.RefreshSlotByEquipAttr(true);
                            hero.equipList[(int)slotType] = attr;
                            hero.itemList[((BackpackItemSlot)item).itemPosition] = null;
							attr.PutOn(true);
                            Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
                            EquipDatabase.SetEquipState(attr.userEquipId, true, hero.isUsingBackupEquip, slotType);
							backpack.RefreshAll();

							return null;
						}
					}
					else return item;
				}
				else
				{
					CommonTooltip.Instance.ShowToast(Localization.Localize("at_can_not_equip"), 3);
					return item;
				}
			}
		}
		else if (item.GetType() == typeof(BackpackEquipSlot))
		{
			// Between equipment slots, only eDualWield items move, and only into the main hand or
			// help hand.
			if (item.attr.slot == EquipSlot.eDualWield)
			{
				if (slotType == EquipSlot.eMainHand || slotType == EquipSlot.eHelpHand)
				{
					Hero hero = Hero.GetInstance();
                    if (DropEquipBySlot(slotType))
                    {
                        attr = item.attr;
                        item.attr = null;
                        item.RefreshSlotByEquipAttr(true);
                        RefreshSlotByEquipAttr(true);

                        // Moves the hero's equipList entry from the source slot's index to this
                        // slot's index.
                        int sour = (int)((BackpackEquipSlot)item).slotType;
                        hero.equipList[(int)slotType] = hero.equipList[sour];
                        hero.equipList[sour] = null;

                        EquipDatabase.SetEquipState(attr.userEquipId, true, hero.isUsingBackupEquip, slotType);
                        backpack.RefreshAttrbuite();
                        return null;
                    }
                    else
                    {
                        return item;
                    }
				}
				return item;
			}
            else
            {
                return item;
            }
		}
		return item;
	}
	
	public override void ShowTooltip(bool show)
	{
		if (slotType == EquipSlot.eRing)
		{
			if (GodAttribute.curGod == null)
				return;
		}
		else if (!IsEquipExist(attr))
            return;

		if (show)
		{
			selectSprite.gameObject.SetActive(true);
            if (slotType == EquipSlot.eRing)
            {
                if (GodAttribute.curGod != null)
                {
                    // Builds a temporary normal-quality, price-0 attribute for the tip. Its detail
                    // text comes from the first buff in the god's buffList.
                    EquipAttribute equip = new EquipAttribute();
                    equip.slot = EquipSlot.eRing;
                    equip.spriteName = GodAttribute.curGod.ringSpriteName;
                    equip.quality = EquipQuality.eNormal;
                    equip.name = GodAttribute.curGod.ringName;
                    equip.weaponByHand = WeaponByHand.eOneHanded;
                    equip.type = EquipType.eDecorative;
                    equip.detail = GodAttribute.curGod.buffList[0].detail;
                    equip.price = 0;
                    BackpackInit.Instance.ShowEquipTip(true, null, equip);
                }
            }
            else
            {
                BackpackInit.Instance.ShowEquipTip(true, null, attr);
            }
		}
		else
		{
			selectSprite.gameObject.SetActive(false);
			BackpackInit.Instance.ShowEquipTip(false, null, null);
		}
	}

    /// <summary>
    /// Moves the gear in the given slot to the first empty backpack position. Returns true if the
    /// slot was already empty or the move worked. Returns false, changing nothing, when no backpack
    /// position is free.
    /// </summary>
    public bool DropEquipBySlot(EquipSlot type)
    {
        Hero hero = Hero.GetInstance();
        BackpackEquipSlot equipSlot = backpack.equipSlotList[(int)type];
        if (IsEquipExist(equipSlot.attr))
        {
            int index = FindEmptyItemPositionByHero(hero);
            if (index >= 0)
            {
                BackpackItemSlot itemSlot = backpack.itemSlotList[index];
                itemSlot.attr = equipSlot.attr;
                equipSlot.attr = null;
                equipSlot.RefreshSlotByEquipAttr(true);
                itemSlot.RefreshSlotByEquipAttr(true);
                hero.equipList[(int)equipSlot.slotType] = null;

                // GetOff is called after the entry is removed from equipList and before the item
                // list and database are updated.
                itemSlot.attr.GetOff(true);
                hero.itemList[index] = itemSlot.attr;
                EquipDatabase.SetEquipState(itemSlot.attr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
   
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    public override void OnLeftButtonClick()
    {
        ShowTooltip(true);
    }

    public override void OnRightButtonClick()
    {
        if (this.slotType == EquipSlot.eRing)
        {
            return;
        }
        // The result is ignored: with a full backpack nothing moves, and the panel is still
        // refreshed.
        DropEquipBySlot(slotType);
        backpack.RefreshAll();
    }
}
#endregion
