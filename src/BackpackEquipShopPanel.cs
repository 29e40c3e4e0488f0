/*
 * Runs the backpack's equipment shop: it fills the sale slots, tracks one selected slot and lets
 * the player pay gold to reroll the stock. The stock comes from GetEquipFromLocal. It either
 * generates a fresh random list or reloads the previous one, which is saved in PlayerPrefs under
 * one key per slot index. A PlayerPrefs refresh flag picks between the two, and OnRefreshClick
 * sets it before rebuilding. At NewbieGuideLv 0 the shop sells normal items and keeps its stock
 * between sessions. At any other level it rolls magic items, with a small rare chance, each time
 * the list is built.
 */
using System.Collections.Generic;
using UnityEngine;

#region BackpackEquipShopPanel
public class BackpackEquipShopPanel : MonoBehaviour
{
    public List<BackpackSaleEquipSlot> equipSlotList = new List<BackpackSaleEquipSlot>();
    public UILabel sayLabel;

	private BackpackSaleEquipSlot mSelectedSlot;
    public BackpackSaleEquipSlot Selected
    {
        get { return mSelectedSlot; }
        // Setting a slot that holds no equipment, or null, clears the selection, hides the tip and
        // resets the clicked slot. Every set also re-evaluates whether the refresh button is
        // affordable.
        set
        {
            if(mSelectedSlot != null)
            {
                mSelectedSlot.selected.gameObject.SetActive(false);
            }
            mSelectedSlot = value;
            if (mSelectedSlot != null && BackpackSlot.IsEquipExist(value.attr))
            {
                value.selected.gameObject.SetActive(true);
                BackpackInit.Instance.ShowEquipTip(true, null, value.attr);
            }
            else
            {
                mSelectedSlot = null;
                BackpackInit.Instance.ShowEquipTip(false, null, null);
                BackpackSlot.SetClickSlotNone();
            }
            CheckRefreshCoinEnough();
        }
    }

    public UIButton switchBtn;
    public GameObject equipListObj;
    public UILabel moneyLabel;
    private int refreshCost = 200;

    /// <summary>
    /// Static, so it is shared by all panels: the stock is built on the first Init only, and later
    /// calls just clear the selection.
    /// </summary>
    public static bool isInitialed = false;
    public void Init()
    {
        if (!BackpackEquipShopPanel.isInitialed)
        {
            BackpackEquipShopPanel.isInitialed = true;

            moneyLabel.text = refreshCost.ToString();
            RefreshList();
            InitSayLabel();
        }
        else
        {
            Selected = null;
        }
        
        // At NewbieGuideLv 1 or above the switch button is hidden and the list sits 18 units
        // higher.
        if (GameData.NewbieGuideLv >= 1)
        {
            switchBtn.gameObject.SetActive(false);
            equipListObj.transform.localPosition = new Vector3(-125f, 76f, 0);
        }
        else
        {
            switchBtn.gameObject.SetActive(true);
            equipListObj.transform.localPosition = new Vector3(-125f, 58f, 0);
        }
    }

    private void InitSayLabel()
    {
        if (GameData.NewbieGuideLv >= 1)
        {
            sayLabel.text = Localization.Get("bp_equip_shop_say_4");
        }
        else
        {
            // Unity's integer Random.Range excludes the maximum, so this picks say keys 1 to 3.
            // Key 4 is used only by the branch above.
            sayLabel.text = Localization.Get("bp_equip_shop_say_" + UnityEngine.Random.Range(1, 4));
        }
    }

    private void RefreshList()
	{
        List<EquipAttribute> equipList = GetEquipFromLocal();
		for (int i = 0; i < equipSlotList.Count; i++)
		{
			if (i < equipList.Count)
				equipSlotList[i].attr = equipList[i];
			else
				equipSlotList[i].attr = null;
			
			// Slots past the end of the list get null, which draws them as empty.
			equipSlotList[i].RefreshSlotByEquipAttr(true);
		}

		Selected = null;
	}

    public void OnRefreshClick()
    {
        if (GameData.curUserProp.goldCoins >= refreshCost)
        {
            GameData.curUserProp.goldCoins -= refreshCost;
            // Persists the reduced gold balance before the display is refreshed.
            GameData.curUserProp.updateInstanceMy(null, null);

            BackpackInit.Instance.RefreshAttrbuite();

            // Must come before RefreshList, so GetEquipFromLocal generates new stock instead of
            // reloading the saved one.
            SetRefresh(true);
            RefreshList();
        }
        else
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
        }
    }

    private void CheckRefreshCoinEnough()
    {
        // Also called from the Selected setter, so the button state follows gold spent elsewhere.
        switchBtn.isEnabled = GameData.curUserProp.goldCoins >= refreshCost;
    }

	public void OnExitBtnClick()
	{
		BackpackInit.Instance.Close(true);
	}

    private List<EquipAttribute> GetEquipFromLocal()
    {
        bool isEquipShop = GameData.NewbieGuideLv == 0;
        // Generates stock when the refresh flag is set, or whenever this is not the normal shop.
        // Otherwise it reloads the saved items.
        if (ShouldRefresh() || !isEquipShop)
        {
            List<EquipAttribute> equips = null;
            if (isEquipShop)
            {
                equips = TreasureManager.GetRandomList(EquipQuality.eNormal, 8);
            }
            else
            {
                equips = TreasureManager.GetRandomList(EquipQuality.eMagic, 8);
                // About a 5% chance: the first magic item is dropped and one rare item is inserted
                // at a random position, keeping the candidate count the same.
                if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.05)
                {
                    List<EquipAttribute> rareEquip = TreasureManager.GetRandomList(EquipQuality.eRare, 1);
                    equips.RemoveAt(0);
                    equips.Insert(UnityEngine.Random.Range(0, equips.Count-1), rareEquip[0]);
                }
            }
            List<EquipAttribute> list = new List<EquipAttribute>();
            // Draws one candidate per slot without replacement by removing each pick. This needs
            // no more slots than candidates.
            for (int i = 0; i < equipSlotList.Count; i++)
            {
                int index = UnityEngine.Random.Range(0, equips.Count);
                list.Add(equips[index]);
                if (isEquipShop)
                {
                    // Only the normal shop saves its picks, so only it can be reloaded later.
                    SaveEquipAttrToLocal(i, equips[index]);
                }
                equips.RemoveAt(index);
            }

            // Cleared after either kind of generation, so the next build reloads unless
            // OnRefreshClick sets the flag again.
            SetRefresh(false);

            return list;
        }
        else
        {
            List<EquipAttribute> list = new List<EquipAttribute>();
            for (int i = 0; i < equipSlotList.Count; i++)
            {
                string xmlInfo = PlayerPrefs.GetString("equip_shop_equip_" + i, string.Empty);
                
                // A missing or unreadable entry gives null, which shows as an empty slot.
                EquipAttribute attr = XmlWork.Convert2Obj<EquipAttribute>(xmlInfo);
                if (attr == null)
                {
                    list.Add(null);
                }
                else
                {
                    list.Add(attr);
                }
            }

            return list;
        }
    }

    public void SaveEquipAttrToLocal(int i, EquipAttribute attr)
    {
        PlayerPrefs.SetString("equip_shop_equip_" + i, XmlWork.Convert2String(attr));  
    }

    public static void SetRefresh(bool refresh)
    {
        PlayerPrefs.SetInt("equip_shop_equip_refresh", refresh ? 1 : 0);
    }

    public static bool ShouldRefresh()
    {
        // Defaults to 1, so stock is generated when no flag has been saved yet.
        return PlayerPrefs.GetInt("equip_shop_equip_refresh", 1) == 1 ? true : false;
    }
}
#endregion
