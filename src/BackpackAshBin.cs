/*
 * Takes the backpack item being dragged when it is dropped on this bin or when the bin is clicked
 * during a drag. The item is either sold for its price or thrown away.
 */
using UnityEngine;

public class BackpackAshBin : MonoBehaviour
{
    public bool isSale = true;

    void OnClick()
    {
        if (BackpackSlot.mDraggedSlot != null)
        {
            // A click during a drag takes the same path as a drop, and the dropped object argument
            // is not used.
            OnDrop(null);
        }
    }

    void OnDrop(GameObject go)
    {
        // Only item slots are handled, and any other kind of dragged slot is ignored.
        BackpackItemSlot slot = BackpackSlot.mDraggedSlot as BackpackItemSlot;
        if (slot == null)
        {
            return;
        }

        Hero hero = Hero.GetInstance();
        if (isSale)
        {
            // Only the sale path adds gold and refreshes the backpack's attribute labels. Both
            // paths empty the hero's item position, clear the slot, the drag state and the cursor,
            // and then play their own sound.
            hero.ChangeGoldCoins(slot.attr.GetPrice());
            hero.itemList[slot.itemPosition] = null;
            // EquipItems still gets the item's attr here, because the slot's reference is cleared
            // on the next line.
            EquipDatabase.EquipItems(hero, slot.attr);
            slot.attr = null;
            slot.RefreshSlotByEquipAttr(true, null);
            slot.backpack.RefreshAttrbuite();
            BackpackSlot.mDraggedSlot = null;
            UICursor.Clear();
            Singleton2Mono<AudioManager>.GetInstance().PlayMoneySold();
        }
        else
        {
            hero.itemList[slot.itemPosition] = null;
            EquipDatabase.EquipItems(hero, slot.attr);
            slot.attr = null;
            slot.RefreshSlotByEquipAttr(true, null);
            BackpackSlot.mDraggedSlot = null;
            UICursor.Clear();
            Singleton2Mono<AudioManager>.GetInstance().PlayThrowEquip();
        }
    }
}
