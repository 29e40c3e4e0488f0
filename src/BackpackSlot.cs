/*
 * Base for backpack slot widgets that handles NGUI click, drag and drop. It tracks the dragged
 * slot and the clicked slot in statics shared by every slot. Subclasses supply Replace, which puts
 * a slot's content into this slot and returns a slot holding what was there. A drag lifts the
 * content with Replace(null), and a drop hands it to the target's Replace. The cursor follows the
 * dragged slot. Helpers check two-handed weapon conflicts and move both hand items back into free
 * bag positions.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BackpackSlot : MonoBehaviour
{
	public BackpackSlotType backpackSlotType;
	public EquipAttribute	attr = null;
	public UISprite background;
	public UISprite icon;
	public UISprite		disableSprite;
	/// <summary>
	/// Shared by all slots. It is non-null only while a drag is active and holds the slot that
	/// Replace(null) returned from the source.
	/// </summary>
	public static BackpackSlot mDraggedSlot = null;
	/// <summary>
	/// Shared by all slots. It holds the last left-clicked slot, whose tooltip stays shown until
	/// another slot is left-clicked, a right click happens or a drag starts.
	/// </summary>
	public static BackpackSlot mClickSlot = null;
	public BackpackInit	backpack = null;
	public static string[] slotBgName = {"equipment_grid_bg", "equipment_grid_blue_bg"
	, "equipment_grid_gold_bg", "equipment_grid_orange_bg"};
	public bool isInOpacity = true;
	
	public abstract BackpackSlot Replace(BackpackSlot item);
	public abstract void OnRightButtonClick();
	public abstract void OnLeftButtonClick();
	public abstract void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null);
	
	public virtual void ShowTooltip(bool show)
	{
	}

	public virtual bool DragAvailable()
	{
		return true;
	}

	private void UpdateCursor()
	{
		if(mDraggedSlot!=null)
		{
			// On an equip slot the cursor shows only the dragged item's sprite. Other slot types
			// show this slot's own background and icon.
			if(backpackSlotType==BackpackSlotType.BackpackSlotEquip)
			{
				BackpackCursor.Set(icon.atlas, mDraggedSlot.attr.spriteName);
			}
			else
			{
				BackpackCursor.Set(background.atlas, background.spriteName, icon.atlas, icon.spriteName);
			}
		}
		else
		{
			BackpackCursor.Clear();
		}
	}
	
	public static bool IsEquipExist(EquipAttribute attr)
	{
		// An equipment counts as present only when attr is set and its slot is not eUnknow.
		return (attr!=null && attr.slot!=EquipSlot.eUnknow);
	}
	
	public static void SetClickSlotNone()
	{
		if(mClickSlot != null)
		{
			mClickSlot.ShowTooltip(false);
			mClickSlot = null;
		}
	}

	private void OnClick()
	{
		if(Input.GetMouseButtonUp(0))
		{		
			// Releasing the left button on the slot that is already selected does nothing.
			// Otherwise the old selection's tooltip is hidden, this slot's left action runs and
			// this slot becomes the selection.
			if(mClickSlot != null)
			{
				if(mClickSlot == this)
				{
					return;
				}
				SetClickSlotNone();
			}			
			OnLeftButtonClick();
			mClickSlot = this;
		}	
		else if(Input.GetMouseButtonUp(1))
		{
			// A right release clears the selection before the right action runs.
			SetClickSlotNone();
			OnRightButtonClick();
		}	
	}
	
	private void OnDrag(Vector2 delta)
	{
		SetClickSlotNone();
		// A drag starts only when none is active and the subclass allows it. Equip slots also need
		// an item to be present.
		if(mDraggedSlot == null && DragAvailable())
		{
		    if (backpackSlotType != BackpackSlotType.BackpackSlotEquip || (backpackSlotType == BackpackSlotType.BackpackSlotEquip && IsEquipExist(attr)))
		    {
				// With BasedOnDelta, NGUI sends the release as a click only if the touch barely
				// moved, so a drag does not also trigger OnClick.
				UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
				// Replace(null) empties this slot and returns a slot carrying the lifted content,
				// which becomes the shared dragged slot.
				mDraggedSlot = Replace(null);
				if(mDraggedSlot!=null && IsEquipExist(mDraggedSlot.attr))
				{
					// Passes the lifted item's equip slot to the backpack before the cursor
					// changes.
					backpack.CheckEquipTypeAvailable(mDraggedSlot.attr.slot);
				}
				UpdateCursor();
		    }
		}
	}
	
	private void OnDrop(GameObject go)
	{
		// A drop that arrives with no drag in progress is ignored.
		if(mDraggedSlot == null)
		{
			return;
		}

		Debug.Log("OnDrop go " + go + "self name :" + this.name);
		//如果是到了自己这里，那么其实它是不会改变位置的。
		EquipAttribute equip = mDraggedSlot == null ? null : mDraggedSlot.attr;
		// The target gives back what it holds after the swap. If that is the same equipment that
		// was dragged, the item was refused and came back. For example, if a slot rejects a sword,
		// it returns the sword, isReturn is true and the wrong sound plays.
		BackpackSlot tmpSlot = Replace(mDraggedSlot);
		EquipAttribute returnEquip = (tmpSlot == null ? null : tmpSlot.attr);
		bool isReturn = (returnEquip == equip);
		if(isReturn)
		{
			Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
		}
		
		System.Type furnaceSlotType = typeof(BackpackFuranceSlot);
		if(mDraggedSlot!=null)
		{
			// On a furnace slot the source is redrawn opaque only when the item came back. On
			// other slots it is also redrawn when the source was left transparent.
			if(this.GetType() == furnaceSlotType)
			{
				if (isReturn)
                    mDraggedSlot.RefreshSlotByEquipAttr(true);
			}
			else
			{
				if(mDraggedSlot.isInOpacity == false || isReturn)
				{
					mDraggedSlot.RefreshSlotByEquipAttr(true);
				}
			}
		}
		// The drag must be cleared before UpdateCursor, or the cursor would keep showing the item.
		mDraggedSlot = null;
		if(backpack!=null)
		{
			backpack.SetEquipSlotSelectNone();
		}

		UpdateCursor();
	}

	public void CancelDrag()
	{
		// Cancelling is treated as a drop onto this slot itself, so the content goes back through
		// this slot's Replace.
		OnDrop(gameObject);
	}

	public void SetAlpha(float a)
	{
		icon.alpha = a;
	}

	/// <summary>
	/// Returns the index of the first null entry in the hero's item list, or -1 when none is null.
	/// For example, [a, null, b] gives 1.
	/// </summary>
	public int FindEmptyItemPositionByHero(Hero hero)
	{
		int position = -1;
		for (int i = 0; i < hero.itemList.Count; i++)
		{
			if (hero.itemList[i] == null)
			{
				position = i;
				return position;
			}
		}
		return position;
	}
	

	/// <summary>
	/// Returns false in only two cases: a two-handed weapon aimed at the main hand while the off
	/// hand is occupied, or an item aimed at the off hand while a two-handed weapon fills the main
	/// hand. A missing item or any other slot passes.
	/// </summary>
	public bool CanHandEquip(EquipSlot slotType, EquipAttribute equipAttr)
	{
		if(IsEquipExist(equipAttr))
		{
			Hero hero = Hero.GetInstance();
			if(slotType == EquipSlot.eMainHand)
			{
				if(equipAttr.weaponByHand == WeaponByHand.eTwoHanded)
				{
					if(hero.equipList[(int)EquipSlot.eHelpHand] != null)
					{
						return false;
					}
				}
				return true;
			}
			else if(slotType == EquipSlot.eHelpHand)
			{
				EquipAttribute mainHandEquip = hero.equipList[(int)EquipSlot.eMainHand] as EquipAttribute;
				if(IsEquipExist(mainHandEquip) && mainHandEquip.weaponByHand == WeaponByHand.eTwoHanded)
				{
					return false;
				}
				return true;
			}
			return true;
		}
		return true;
	}

	/// <summary>
	/// Needs one free bag position for each occupied hand. If both hands are empty or there are too
	/// few free positions, nothing changes and it returns false. Otherwise the main hand goes to
	/// the lowest free index and the off hand to the next one. For example, with both hands full
	/// and free positions [3, 7], the main hand goes to 3 and the off hand to 7.
	/// </summary>
	public bool DropIfCanNotHandEquip(BackpackInit backpack)
	{
		Hero hero = Hero.GetInstance();
		List<int> emptyPosList = new List<int>();
		for (int i = 0; i < hero.itemList.Count; i++)
		{
			if (hero.itemList[i] == null)
			{
				emptyPosList.Add(i);
			}
		}

		int needEmptyCount = 0;
		if(hero.equipList[(int)EquipSlot.eMainHand] != null)
		{
			needEmptyCount++;
		}
		if(hero.equipList[(int)EquipSlot.eHelpHand] != null)
		{
			needEmptyCount++;
		}
		
		
		if(emptyPosList.Count >= needEmptyCount && needEmptyCount > 0)
		{
			EquipAttribute equipAttr = hero.equipList[(int)EquipSlot.eMainHand] as EquipAttribute;
			if(equipAttr!=null)
			{
				int position = emptyPosList[0];
				emptyPosList.RemoveAt(0);
				BackpackItemSlot itemSlot = backpack.itemSlotList[position];
				BackpackEquipSlot equipSlot = backpack.equipSlotList[(int)EquipSlot.eMainHand];
				// The UI slots, the hero's equip and item lists and the stored equip state are all
				// updated together so that they stay in step.
				itemSlot.attr = equipAttr;
				equipSlot.attr = null;
				hero.equipList[(int)EquipSlot.eMainHand] = null;
				equipAttr.GetOff();
				hero.itemList[position] = equipAttr;
				EquipDatabase.SetEquipState(equipAttr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
				equipSlot.RefreshSlotByEquipAttr(true);
			}
			
			equipAttr = hero.equipList[(int)EquipSlot.eHelpHand] as EquipAttribute;
			if(equipAttr!=null)
			{
				int position = emptyPosList[0];
				emptyPosList.RemoveAt(0);
				BackpackItemSlot itemSlot = backpack.itemSlotList[position];
				BackpackEquipSlot equipSlot = backpack.equipSlotList[(int)EquipSlot.eHelpHand];
				itemSlot.attr = equipAttr;
				equipSlot.attr = null;
				hero.equipList[(int)EquipSlot.eHelpHand] = null;
				equipAttr.GetOff();
				hero.itemList[position] = equipAttr;
				EquipDatabase.SetEquipState(equipAttr.userEquipId, false, hero.isUsingBackupEquip, EquipSlot.eUnknow);
				equipSlot.RefreshSlotByEquipAttr(true);
			}
			// The bag list and attribute views are refreshed once, after both moves.
			backpack.RefreshItemList();
			backpack.RefreshAttrbuite();
			return true;
		}
		else
		{
			return false;
		}
	}
}
