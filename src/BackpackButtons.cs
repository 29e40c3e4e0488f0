/*
 * Click handlers for backpack buttons, centred on the furnace, which turns a full set of equipment
 * into a prop. OnFurnaceButtonClick acts only when every furnace slot holds equipment. It rolls a
 * prop type against the panel's furanceRate, and DeleteSlotEquip consumes the inputs on both
 * success and failure. A token toggled by OnAddTokenClick raises the rate, and one token coin is
 * spent only after a successful roll.
 */
using UnityEngine;

#region BackpackButtons
public class BackpackButtons : CommonClickButton
{
	public BackpackInit backpack;

    public void OnClearButtonClick()
    {
        Hero.ClearPointForFree();
    }
	
	public void OnAddPointButtonClick()
	{
		CommonTooltip.Instance.ShowPointModify(true);
	}
	
	public void OnCloseButtonClick()
	{
		backpack.Close(true);
	}
	
	public void OnGeniusButtonClick()
	{
		HeadUI.GenniusHotKey();
	}

	public void OnSellButtonClick()
	{
	}

    public void OnItemViewCloseButtonClick()
    {
        backpack.transform.FindChild("itemViewPanel").gameObject.SetActive(false);
    }

    public void OnFurnaceButtonClick()
    {
        // Counts filled furnace slots; forging proceeds only when this equals the slot count, so a
        // partly filled furnace does nothing.
        int numberOfEquip = 0;
        for (int i = 0; i < backpack.furnaceEquipPanel.slotList.Count; i++)
        {
            EquipAttribute attr = backpack.furnaceEquipPanel.slotList[i].attr;
            if (BackpackSlot.IsEquipExist(attr))
            {
                numberOfEquip++;
            }
        }

        if (numberOfEquip == backpack.furnaceEquipPanel.slotList.Count)
        {
            // Checked before any roll, so a full prop box blocks forging without consuming
            // equipment.
            if (PropUIManager.GetPropPanelCount() >= GameMacro.MAX_PROP_BOX)
            {
                CommonTooltip.Instance.ShowToast(Localization.Localize("at_prop_full"), 3);
                return;
            }
            PropType type = PropPool.GetPropNoCurse(backpack.furnaceEquipPanel.furanceRate);
            // eUnknow from the roll means failure. The equipment is still deleted, with no prop in
            // return.
            if (type == PropType.eUnknow)//fail
            {
                DeleteSlotEquip();
                CommonTooltip.Instance.ShowToast(Localization.Localize("at_furance_fail"), 3);
                backpack.furnaceEquipPanel.Reset();

                Singleton2Mono<AudioManager>.GetInstance().PlayFuranceFailed();
            }
            else
            {
                Hero hero = Hero.GetInstance();
                DeleteSlotEquip();
                // The token is charged here, after success. Toggling it on in OnAddTokenClick only
                // changes the rate.
                if (backpack.furnaceEquipPanel.HasToken)
                {
                    hero.AddTokenCoins(-1);
                    backpack.furnaceEquipPanel.HasToken = false;
                }

                PropAttribute attr = PropItem.GetPropAttrByType(type);
                // Shows the result sprite and hides the forge button until OnFuranceEquipClick
                // restores it.
                backpack.furnaceEquipPanel.resultSprite.spriteName = attr.spriteName;
                backpack.furnaceEquipPanel.resultSprite.transform.parent.gameObject.SetActive(true);
                backpack.furnaceEquipPanel.furanceBtn.SetActive(false);

                backpack.furnaceEquipPanel.furancedProp = attr;
                backpack.furnaceEquipPanel.RefreshFurnacePanel();
                // The slots are already empty after DeleteSlotEquip, so the recalculated rate is 0
                // unless a token is still set.
                backpack.furnaceEquipPanel.CalculateFuranceRate();

                Singleton2Mono<AudioManager>.GetInstance().PlayFuranceSucceed();
                SkillFxManager.PlayForge(backpack.furnaceEquipPanel.transform, true);
            }
        }
    }

    public void OnFuranceEquipClick()
    {
        // Clears the forged prop and its result display and brings back the forge button for
        // another attempt.
        backpack.furnaceEquipPanel.furancedProp = null;
        backpack.furnaceEquipPanel.resultSprite.parent.gameObject.SetActive(false);
        backpack.furnaceEquipPanel.furanceBtn.SetActive(true);
    }

    /// <summary>
    /// Removes every furnace input from the hero's item list at the slot's originPosition. It
    /// passes each to EquipDatabase.EquipItems, then empties the slot, resets the panel and
    /// refreshes the backpack list.
    /// </summary>
    private void DeleteSlotEquip()
    {
        Hero hero = Hero.GetInstance();
        for (int i = 0; i < backpack.furnaceEquipPanel.slotList.Count; i++)
        {
            EquipAttribute attr = backpack.furnaceEquipPanel.slotList[i].attr;
            hero.itemList[backpack.furnaceEquipPanel.slotList[i].originPosition] = null;
            EquipDatabase.EquipItems(hero, attr);
            backpack.furnaceEquipPanel.slotList[i].attr = null;
        }
        backpack.furnaceEquipPanel.Reset();
        backpack.RefreshItemList();
    }

    public void OnAddTokenClick()
    {
        // Toggles the token. Turning it on needs at least one token coin, and both directions
        // recompute the rate.
        if (!backpack.furnaceEquipPanel.HasToken)
        {
            if (GameData.curUserProp.tokenCoins > 0)
            {
                backpack.furnaceEquipPanel.HasToken = true;
                backpack.furnaceEquipPanel.CalculateFuranceRate();
            }
            else
            {
                Debug.Log("Not enough token!");
            }
        }
        else
        {
            backpack.furnaceEquipPanel.HasToken = false;
            backpack.furnaceEquipPanel.CalculateFuranceRate();
        }
    }

    /// <summary>
    /// Returns the rune stone panel from its result view to the forge button and refreshes rune
    /// stone counts.
    /// </summary>
    public void OnNewFuranceRuneClick()
    {
        backpack.runeStonePanel.furanceBtn.gameObject.SetActive(true);
        backpack.runeStonePanel.resultBtn.SetActive(false);
        backpack.RefreshRuneStoneNumberByAttr();
    }
}
#endregion
