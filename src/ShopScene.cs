/*
 * Shows three lockable shops and one furnace that is never available. Each lock is a PlayerPrefs
 * flag that starts locked, and a locked shop's sprite is black. Clicking a locked shop records
 * which one in shopSelectIndex and opens a confirm dialog with this object as its target.
 * OnHintButtonClick then charges 50 gold and, on success, clears the lock of the recorded shop.
 */
using UnityEngine;

public class ShopScene : MonoBehaviour
{
    public UISprite furanceRuneStoneSprite;
    public UISprite equipShopSprite;
    public UISprite propShopSprite;
    public UISprite equipFuranceShop;

    /// <summary>
    /// 0 is the rune stone furnace, 1 the equipment shop and 2 the prop shop. It is set just before
    /// the dialog opens and read when the dialog answers.
    /// </summary>
    int shopSelectIndex;

    #region Data

    public bool FuranceShopLock
    {
        get
        {
            // A missing key defaults to 1, so every shop starts locked. Any stored value other
            // than 1 reads as unlocked.
            return PlayerPrefs.GetInt("furance_rune_stone_shop_lock", 1) == 1 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt("furance_rune_stone_shop_lock", value ? 1 : 0);
        }
    }

    public bool EquipShopLock
    {
        get
        {
            return PlayerPrefs.GetInt("equip_shop_lock", 1) == 1 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt("equip_shop_lock", value ? 1 : 0);
        }
    }

    public bool PropShopLock
    {
        get
        {
            return PlayerPrefs.GetInt("prop_shop_lock", 1) == 1 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt("prop_shop_lock", value ? 1 : 0);
        }
    }

    #endregion

    private void Start()
    {
        DataInit();
        UIInit();
    }

    private void DataInit()
    {
        furanceRuneStoneSprite.color = FuranceShopLock ? Color.black : Color.white;
        equipShopSprite.color = EquipShopLock ? Color.black : Color.white;
        propShopSprite.color = PropShopLock ? Color.black : Color.white;

        // Always black, matching its click handler, which only shows an unavailable toast.
        equipFuranceShop.color = Color.black;
    }

    private void UIInit()
    {
        // 初始化CommonTooltip
        CommonTooltip.Instance.ClearAll();

        // Entering the shop clears tooltips, the side bar, buffs and backpack state, then sets the
        // shown level to 0.
        HelpBehavior.InitSideBar();

        BuffManagerBase.GetInstance().Clear();
        BackpackInit.Instance.Reset(true);

        SetLevelLabel();
    }

    //设置英雄等级
    private void SetLevelLabel()
    {
        BackpackInit.Instance.SetLevel(0);
    }

    public void OnEquipShopClick()
    {
        if (!EquipShopLock)
        {
            BackpackInit.Instance.Show(BackpackType.eEquipShop, true);
        }
        else
        {
            shopSelectIndex = 1;

            // The price in the message is the literal 50, separate from the -50 charged in
            // OnHintButtonClick, so both must change together.
            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"),
                string.Format(Localization.Get("at_spend_money_to_unlock"), 50, Localization.Get("bp_shop_equip")),
                    Localization.Get("cm_confirm"),
                    Localization.Get("cm_close"),
                this);
        }
    }

    public void OnPropShopClick()
    {
        if (!PropShopLock)
        {
            BackpackInit.Instance.Show(BackpackType.ePropShop, true);
        }
        else
        {
            shopSelectIndex = 2;

            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"),
                string.Format(Localization.Get("at_spend_money_to_unlock"), 50, Localization.Get("bp_shop_prop")),
                    Localization.Get("cm_confirm"),
                    Localization.Get("cm_close"),
                this);
        }
    }

    public void OnEquipFurnaceClick()
    {
        CommonTooltip.Instance.ShowToast(Localization.Get("gp_unavailable"), 1.5f);
    }

    public void OnRuneStoneFurnaceClick()
    {
        if (!FuranceShopLock)
        {
            BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone, true);
        }
        else
        {
            shopSelectIndex = 0;

            CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"),
                string.Format(Localization.Get("at_spend_money_to_unlock"), 50, Localization.Get("bp_shop_rune_stone")),
                    Localization.Get("cm_confirm"),
                    Localization.Get("cm_close"),
                this);
        }
    }

    public void OnHintButtonClick(int index)
    {
        // Index 0 is the confirm button. Any other index does nothing here.
        if (index == 0)
        {
            // A false result from ChangeGoldCoins shows the not-enough-money toast and keeps the
            // lock.
            if (Hero.GetInstance().ChangeGoldCoins(-50))
            {
                if (shopSelectIndex == 0)
                {
                    // Setting the property writes 0 to PlayerPrefs, so the unlock persists across
                    // sessions.
                    FuranceShopLock = false;
                    furanceRuneStoneSprite.color = Color.white;
                }
                else if (shopSelectIndex == 1)
                {
                    EquipShopLock = false;
                    equipShopSprite.color = Color.white;
                }
                else if (shopSelectIndex == 2)
                {
                    PropShopLock = false;
                    propShopSprite.color = Color.white;
                }
            }
            else
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"), 3.0f);
            }
        }
    }

    public void OnExitClick()
    {
        CommonTooltip.Instance.ShowLoading("diablo_god", true, true);
    }

    protected void OnApplicationQuit()
    {
        // Stores GamePause as 0 on quit.
        PlayerPrefs.SetInt("GamePause", 0);
    }
}
