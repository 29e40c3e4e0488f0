/*
 * Defines several tooltip panels driven by CommonTooltip, plus the shared click handlers for their
 * buttons. The panels deriving from CommonTooltipPanelBase receive their data through public
 * fields written by a CommonTooltip Show method. Each copies those fields into its NGUI sprites
 * and labels in a Begin override, after calling base.Begin. In CommonTooltipButtons, backpack
 * actions work on the static BackpackSlot.mClickSlot and clear it before acting. Close buttons
 * call the matching CommonTooltip Show method with show set to false. Hint and treasure box
 * buttons report back to a stored target by calling a named public method through reflection.
 */
using System; 
using System.Reflection; 
using System.Collections.Generic;
using UnityEngine;

public class CommonTooltipBackItemDetail : CommonTooltipPanelBase 
{
    public UISprite iconSprite;
    public UILabel nameLabel;
    public UILabel detailLabel;
    public UISprite moneySprite;
    public UILabel moneyLabel;

    /// <summary>
    /// These fields are hidden from the Inspector because ShowBackpackItemDetail fills them at run
    /// time.
    /// </summary>
    [HideInInspector]
    public UIAtlas mAtlas;
    [HideInInspector]
    public string mIconName;
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public string mDetail;
    [HideInInspector]
    public bool mHasPrice;
    [HideInInspector]
    public int mPrice;

    protected override void Begin()
    {
        base.Begin();
        iconSprite.atlas = mAtlas;
        iconSprite.spriteName = mIconName;
        nameLabel.text = mName;
        detailLabel.text = mDetail;
        // The price sprite and label switch together, and mPrice is ignored when mHasPrice is
        // false.
        if (mHasPrice)
        {
            moneySprite.gameObject.SetActive(true);
            moneyLabel.gameObject.SetActive(true);
            moneyLabel.text = mPrice.ToString();
        }
        else
        {
            moneySprite.gameObject.SetActive(false);
            moneyLabel.gameObject.SetActive(false);
        }
    }

    public void OnCloseClick()
    {
        // Closing goes through CommonTooltip, and the other arguments are not read when show is
        // false.
        CommonTooltip.Instance.ShowBackpackItemDetail(false, null, null, null, null, false, 0);
    }
}

public class CommonTooltipBattleItem : CommonTooltipPanelBase 
{
    [HideInInspector]
    public string mName;
    [HideInInspector]
    public bool mIsNew;
	[HideInInspector]
	public string mFirstSpriteName;
	[HideInInspector]
	public UIAtlas mFirstAtlas;
	[HideInInspector]
	public string mSecondSpriteName;
	[HideInInspector]
	public UIAtlas mSecondAtlas;
    [HideInInspector]
    public string mDetail;

    public UILabel nameLabel;
    public GameObject isNewObj;
	public UISprite iconFirstSprite;
	public UISprite iconSecondSprite;
	public UILabel detailLabel;

	protected override void Begin()
	{
		base.Begin();
		nameLabel.text = mName;
        detailLabel.text = mDetail;

		// An icon shows only when both its atlas and its sprite name are given. Otherwise it is
		// hidden, so an earlier item's icon does not remain. MakePixelPerfect resizes the sprite
		// to its source size.
		if(this.mFirstAtlas != null && !string.IsNullOrEmpty(this.mFirstSpriteName))
		{
			this.iconFirstSprite.gameObject.SetActive(true);
			this.iconFirstSprite.atlas = this.mFirstAtlas;
			this.iconFirstSprite.spriteName = this.mFirstSpriteName;
			this.iconFirstSprite.MakePixelPerfect();
		}
		else 
		{
			this.iconFirstSprite.gameObject.SetActive(false);
		}

		if(this.mSecondAtlas != null && !string.IsNullOrEmpty(this.mSecondSpriteName))
		{
			this.iconSecondSprite.gameObject.SetActive(true);
			this.iconSecondSprite.atlas = this.mSecondAtlas;
			this.iconSecondSprite.spriteName = this.mSecondSpriteName;
			this.iconSecondSprite.MakePixelPerfect();
		} 
		else 
		{
			this.iconSecondSprite.gameObject.SetActive(false);
		}

        isNewObj.SetActive(mIsNew);
	}

    /// <summary>
    /// With this empty override, a click on the black mask, which CommonTooltip forwards to the
    /// first listed panel, leaves this tip open. The tip closes through OnBattleItemCloseClick.
    /// </summary>
    public override void OnBgMaskClick()
    {
    }
}

/// <summary>
/// The backpack handlers compare GetType() exactly, so a subclass of the expected slot type does
/// not match.
/// </summary>
public class CommonTooltipButtons : CommonClickButton 
{
    public void OnDropEquipClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackEquipSlot))
        {
            BackpackSlot slot = BackpackSlot.mClickSlot;
            // The clicked slot is kept in a local and the shared selection is cleared before the
            // action, so the slot's own handler runs with no slot selected.
            BackpackSlot.SetClickSlotNone();
            slot.OnRightButtonClick();
        }
    }

    /// <summary>
    /// Buying needs a selected shop slot whose equipment passes IsEquipExist, at least one null
    /// entry in hero.itemList for room, and enough gold. Any failed check plays the wrong sound and
    /// changes nothing; for example, a price of 120 against 100 coins is refused.
    /// </summary>
    public void OnBuyEquipClick()
    {
        Hero hero = Hero.GetInstance();

        if (BackpackInit.Instance.equipShopPanel.Selected != null && BackpackSlot.IsEquipExist(BackpackInit.Instance.equipShopPanel.Selected.attr) && hero.itemList.Contains(null))
        {   
            // The price is read before UpdatePriceById runs, so the gold taken is the price from
            // before that update.
            int price = BackpackInit.Instance.equipShopPanel.Selected.attr.GetSalePrice();
			if(price <= GameData.curUserProp.goldCoins)
			{	
				// At newbie guide level 0, the saved local entry for this shop slot's index is set
				// to null.
				if(GameData.NewbieGuideLv == 0)
				{
					int equipSlotIndex = BackpackInit.Instance.equipShopPanel.equipSlotList.IndexOf(BackpackInit.Instance.equipShopPanel.Selected);
			        BackpackInit.Instance.equipShopPanel.SaveEquipAttrToLocal(equipSlotIndex, null);
				}
	
				// A deep clone is bought so that the backpack copy is separate from the shop slot,
				// whose attr is set to null further down.
				EquipAttribute newEquip = BackpackInit.Instance.equipShopPanel.Selected.attr.DeepClone() as EquipAttribute;
	
                // The database id returned for the new row becomes the clone's userEquipId.
                int newEquipID = EquipDatabase.AddItem(hero.userHeroId, newEquip);
                newEquip.userEquipId = newEquipID;
                newEquip.owner = hero;
                EquipBaseAttribute.UpdatePriceById(newEquip.id); //update the price of equip
                
                // The index returned by AddEquipmentToBackpack is used directly as the position in
                // itemSlotList.
                int index = hero.AddEquipmentToBackpack(newEquip);                
				BackpackInit.Instance.itemSlotList[index].attr = newEquip;
				BackpackInit.Instance.itemSlotList[index].RefreshSlotByEquipAttr(true, null);
	
				GameData.curUserProp.goldCoins -= price;				
				GameData.curUserProp.updateInstanceMy(null, null);
                BackpackInit.Instance.RefreshAttrbuite();

                // The shop slot is emptied and deselected last, after every step above has read
                // Selected.
                BackpackInit.Instance.equipShopPanel.Selected.attr = null;
                BackpackInit.Instance.equipShopPanel.Selected.RefreshSlotByEquipAttr(true, null);
                BackpackInit.Instance.equipShopPanel.Selected = null;                
			}
			else
			{
				AudioManager.GetInstance().PlayWrong();	
			}
        }
		else
		{
			AudioManager.GetInstance().PlayWrong();
		}
    }   

    public void OnThrowEquipClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            // The as cast cannot give null here, because the exact type was checked above.
            BackpackItemSlot slot = BackpackSlot.mClickSlot as BackpackItemSlot;
            BackpackSlot.SetClickSlotNone();

            Hero hero = Hero.GetInstance();            
            // The item leaves the hero's list and its saved row is deleted (EquipItems), then the
            // slot and the drag and cursor state are cleared.
            hero.itemList[slot.itemPosition] = null;
			EquipDatabase.EquipItems(hero, slot.attr);
            slot.attr = null;
            slot.RefreshSlotByEquipAttr(true, null);
            BackpackSlot.mDraggedSlot = null;
            UICursor.Clear();
            AudioManager.GetInstance().PlayThrowEquip();    
        }
    }    

    /// <summary>
    /// The equip, sell and furnace buttons share one body: each hands the clicked item slot to its
    /// OnRightButtonClick, so the slot's right-click handling decides the action.
    /// </summary>
    public void OnEquipButtonClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot slot = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            slot.OnRightButtonClick();
        }
    }

    public void OnSellClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot slot = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            slot.OnRightButtonClick();
        }
    }

    public void OnPutintoFuranceClick()
    {
        if (BackpackSlot.mClickSlot != null && BackpackSlot.mClickSlot.GetType() == typeof(BackpackItemSlot))
        {
            BackpackSlot slot = BackpackSlot.mClickSlot;
            BackpackSlot.SetClickSlotNone();
            slot.OnRightButtonClick();
        }
    }

    public void OnBattleItemCloseClick()
    {
        CommonTooltip.Instance.ShowBattleItem(false, null, null, null, null, null, null, false);
    }

    /// <summary>
    /// The hint is hidden first. ShowHintTip(false) only calls UnShow, so hint.target can still be
    /// read for the callback. OK passes 0 and cancel passes 1.
    /// </summary>
    public void OnHintOkClick()
    {
        CommonTooltip.Instance.ShowHintTip(false, null, null, null, null, null);
        InvokeMethod(CommonTooltip.Instance.hint.target, "OnHintButtonClick", 0);
    }

    public void OnHintCancelClick()
    {
        CommonTooltip.Instance.ShowHintTip(false, null, null, null, null, null);
        InvokeMethod(CommonTooltip.Instance.hint.target, "OnHintButtonClick", 1); 
    }

    /// <summary>
    /// Looks up a public method by name on the target's runtime type and calls it with index as its
    /// only argument. If the target is null, which includes a destroyed Unity object since it
    /// compares equal to null, or the method is not found, nothing happens.
    /// </summary>
    void InvokeMethod(UnityEngine.Object target, string methodName, int index)
    {
        if(target != null)
        {
            Type t = target.GetType();
            MethodInfo methodInfo = t.GetMethod(methodName);
            if(methodInfo != null)
            {
                methodInfo.Invoke(target, new object[] {index});
            }
        }
    }

    public void OnPropCloseBtnClick()
    {
        CommonTooltip.Instance.ShowPropTip(false, null, 0, 0);
    }
	
	public void OnSkillTipCloseBtnClick()
	{
        CommonTooltip.Instance.ShowSkillTip(false, null, null, null, false); 
	}
	
	public void OnTombCloseBtnClick()
	{
        CommonTooltip.Instance.ShowTombStoneTip(false, 0, 0, null, null);
	}
	
	/// <summary>
	/// The callback runs before hiding. The take-all button passes 1 and the close button passes 0.
	/// </summary>
	public void OnTreasureBoxTakeAllClick()
	{
        InvokeMethod(CommonTooltip.Instance.treasureBox.mTreasureBoxScript, "onTreasureBoxBtnClick", 1);
        CommonTooltip.Instance.ShowTreasureBox(false, null);
	}
	
	public void OnTreasureBoxCloseClick()
	{
        InvokeMethod(CommonTooltip.Instance.treasureBox.mTreasureBoxScript, "onTreasureBoxBtnClick", 0);
        CommonTooltip.Instance.ShowTreasureBox(false, null);
	}

    public void OnMonsterTipCloseClick()
    {
        CommonTooltip.Instance.ShowMonsterTip(false, null, false);
    }

	public void OnTatooCloseBtnClick()
	{
	}
}

public class CommonTooltipDangerous : MonoBehaviour
{
   
}

public class CommonTooltipDungeonReward : CommonTooltipPanelBase
{    
    [HideInInspector]
    public List<BonusAttribute> attributes;
    /// <summary>
    /// The currently selected reward button, or null.
    /// </summary>
    private DungeonRewardButton mSelect;
    public DungeonRewardButton Select
    {
        get { return mSelect; }
        // Assigning unselects the previous button before selecting the new one. Assigning null
        // just clears the selection, and assigning the same button unselects and then reselects
        // it.
        set
        {
            if (mSelect != null)
            {
                mSelect.UnSelect();
            }
            mSelect = value;
            if (value != null) 
            {
                value.Select();
            }
        }
    }

    public UIGrid grid;
    public List<DungeonRewardButton> buttons = new List<DungeonRewardButton>();

    protected override void Begin()
    {
        base.Begin();
        // Each button starts hidden and is shown with the first attribute whose type matches its
        // own. With attributes of types A and C and buttons of types A, B and C, B stays hidden.
        // grid.Reposition runs after these changes so the layout reflects them.
        for (int i = 0; i < buttons.Count; i++ ) 
        {
            buttons[i].gameObject.SetActive(false);
            for (int j = 0; j < attributes.Count; j++)
            {
                if (attributes[j].type == buttons[i].type)
                {
                    buttons[i].gameObject.SetActive(true);
                    buttons[i].Attr = attributes[j];
                    break;
                }
            }
        }        
        this.grid.Reposition();
    }

    public override void OnBgMaskClick()
    {

    }

    /// <summary>
    /// With no selection the button just closes the panel. Otherwise the selected button's reward
    /// is applied first and the panel closes after.
    /// </summary>
    public void OnConfirmBtnClick() 
    {
        if (Select == null)
        {
            this.UnShow();
        }
        else
        {
            Select.DoRewardByType();            
            this.UnShow();
        }
    }
}

public class CommonTooltipEquipDetail : CommonTooltipPanelBase 
{
    [HideInInspector]
    public EquipAttribute equipAttr;
    [HideInInspector]
    public int displayPrice;
    public UISprite totalSprite;
	public UISprite equipSprite;
	public UISprite equipBgSprite;
	public UILabel nameLabel;
	public UILabel handTypeLabel;
	public UISprite attackTypeSprite;
	public UILabel attackLabel;
	public UILabel priceLabel;
	public UILabel detailLabel;

	protected override void Begin()
	{
		base.Begin();		
		// Every line here dereferences equipAttr, and ShowEquipDetail refuses a null attribute
		// before calling Show.
		this.equipSprite.spriteName = equipAttr.spriteName;
		this.equipBgSprite.spriteName = BackpackEquipSlot.GetBgSpriteName(this.equipAttr.quality);
		this.nameLabel.text = equipAttr.GetMutiLanguageEquipName();
		this.handTypeLabel.text = this.equipAttr.GetEquipSlotStr();
		this.attackTypeSprite.spriteName = this.equipAttr.GetAttackTypeSprite();
		this.attackLabel.text = this.equipAttr.GetAttackArmorStr();
		this.priceLabel.text = this.displayPrice.ToString();
		this.detailLabel.text = this.equipAttr.GetContentString();

        // The background depends on the backpack screen's mode: eBackpack gets one sprite and
        // every other type gets the second.
        if (BackpackInit.Instance.type == BackpackType.eBackpack)
        {
            this.totalSprite.spriteName = "equipement_detail_bg_1";
        }
        else
        {
            this.totalSprite.spriteName = "equipement_detail_bg_2";
        }
	}

	public void OnCloseBtnClick()
	{
		CommonTooltip.Instance.ShowEquipDetail(false, null, 0);
	}
}
