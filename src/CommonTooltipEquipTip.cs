/*
 * Fills a two-panel equipment comparison tooltip. The first panel shows the item-slot attribute
 * and the second shows the equip-slot attribute. SetEquipAttribute restyles both panels and every
 * button for the current backpack mode. It fills each panel only when its attribute is non-null
 * with a known slot, shows the action buttons that fit the mode, and stores both attributes. The
 * detail-button handlers later pass a stored attribute, plus the number parsed back from that
 * panel's price label, to CommonTooltip. They therefore depend on SetEquipAttribute having run
 * first.
 */
using System;
using UnityEngine;

public class CommonTooltipEquipTip : MonoBehaviour
{
    public GameObject firstEquipBannerObj;
    public GameObject secondEquipBannerObj;
    public GameObject firstEquipSelectObj;
    // first detail
    public GameObject firstObj;
    public UISprite firstBg;
    public UISprite firstEquipSprite;
    public UISprite firstEquipBgSprite;
    public UILabel firstName;
    public UILabel firstHandType;
    public UISprite firstAttackType;
    public UILabel firstAttack;
    public UILabel firstPrice;
    public UILabel firstDetail;
    // second detail
    public GameObject secondObj;
    public UISprite secondBg;
    public UISprite secondEquipSprite;
    public UISprite secondEquipBgSprite;
    public UILabel secondName;
    public UILabel secondHandType;
    public UISprite secondAttackType;
    public UILabel secondAttack;
    public UILabel secondPrice;
    public UILabel secondDetail;

    public UIButton firstDetailObj;
    public UIButton equipBtn;
    public UIButton sellBtn;
    public UIButton putinBtn;
    public UIButton throwBtn;

    public UIButton secondDetailObj;
    public UIButton dropBtn;
    public UIButton buyBtn;

    private EquipAttribute firstAttr;
    private EquipAttribute secondAttr;

    /// <summary>
    /// Returns true when at least one panel was filled. For example, a null item with a valid equip
    /// gives false || true = true, while two null or eUnknow attributes return false with both
    /// panels hidden.
    /// </summary>
    public bool SetEquipAttribute(EquipAttribute itemSlotAttr, EquipAttribute equipSlotAttr)
    {
        bool flag1 = itemSlotAttr != null && itemSlotAttr.slot != EquipSlot.eUnknow;
        BackpackInit backpack = BackpackInit.Instance;
        // The plain backpack uses background 1, wood buttons and one pair of panel positions.
        // Every other mode uses background 2, stone buttons, and panels shifted right and up.
        if (backpack.type == BackpackType.eBackpack)
        {
            firstBg.spriteName = "equipement_detail_bg_1";
            secondBg.spriteName = "equipement_detail_bg_1";
            firstObj.transform.localPosition = new Vector3(58, -126, 0);
            secondObj.transform.localPosition = new Vector3(-114, -126, 0);
            string spriteName = "wood_btn";
            firstDetailObj.normalSprite = spriteName;
            equipBtn.normalSprite = spriteName;
            sellBtn.normalSprite = spriteName;
            putinBtn.normalSprite = spriteName;
            throwBtn.normalSprite = spriteName;
            secondDetailObj.normalSprite = spriteName;
            dropBtn.normalSprite = spriteName;
            buyBtn.normalSprite = spriteName;
        }
        else
        {
            firstBg.spriteName = "equipement_detail_bg_2";
            secondBg.spriteName = "equipement_detail_bg_2";
            firstObj.transform.localPosition = new Vector3(80, -100, 0);
            secondObj.transform.localPosition = new Vector3(-91, -100, 0);
            string spriteName = "stone_bg";
            firstDetailObj.normalSprite = spriteName;
            equipBtn.normalSprite = spriteName;
            sellBtn.normalSprite = spriteName;
            putinBtn.normalSprite = spriteName;
            throwBtn.normalSprite = spriteName;
            secondDetailObj.normalSprite = spriteName;
            dropBtn.normalSprite = spriteName;
            buyBtn.normalSprite = spriteName;
        }
        if (flag1)
        {
            firstBg.transform.parent.gameObject.SetActive(true);
            firstDetail.gameObject.SetActive(true);
            firstEquipSprite.spriteName = itemSlotAttr.spriteName;
            firstEquipBgSprite.spriteName = BackpackEquipSlot.GetBgSpriteName(itemSlotAttr.quality);
            firstName.text = itemSlotAttr.GetMutiLanguageEquipName();
            firstHandType.text = itemSlotAttr.GetEquipSlotStr();
            firstAttack.text = itemSlotAttr.GetAttackArmorStr();
            firstAttackType.spriteName = itemSlotAttr.GetAttackTypeSprite();
            firstDetail.text = itemSlotAttr.GetContentString().Trim();
            // The comparison runs before SetDisplayTextWithElipsis. When the full trimmed text is
            // longer than what the label processed, the detail button is shown so the whole text
            // can be opened.
            if (firstDetail.text.Length > firstDetail.processedText.Length)
            {
                firstDetailObj.gameObject.SetActive(true);
            }
            else
            {
                firstDetailObj.gameObject.SetActive(false);
            }
            firstDetail.SetDisplayTextWithElipsis();
            // OnFirstDetailBtnClick reads this label back with int.Parse, so it must hold a plain
            // integer.
            firstPrice.text = itemSlotAttr.GetPrice().ToString();
            // All four first-panel actions are hidden first, then at most one is shown for the
            // mode: throw in the backpack, sell in either shop, or put-in at the furnace.
            equipBtn.gameObject.SetActive(false);
            throwBtn.gameObject.SetActive(false);
            sellBtn.gameObject.SetActive(false);
            putinBtn.gameObject.SetActive(false);
            if (backpack != null)
            {
                if (backpack.type == BackpackType.eBackpack)
                {
                    equipBtn.gameObject.SetActive(false);
                    throwBtn.gameObject.SetActive(true);
                }
                else if (backpack.type == BackpackType.eEquipShop || backpack.type == BackpackType.ePropShop)
                {
                    sellBtn.gameObject.SetActive(true);
                }
                else if (backpack.type == BackpackType.eFurnaceEquip)
                {
                    putinBtn.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            firstBg.transform.parent.gameObject.SetActive(false);
            firstDetail.gameObject.SetActive(false);
        }
        // Stored even when null or eUnknow, and OnFirstDetailBtnClick passes it as it is.
        firstAttr = itemSlotAttr;
        bool flag2 = equipSlotAttr != null && equipSlotAttr.slot != EquipSlot.eUnknow;
        if (flag2)
        {
            secondEquipBannerObj.SetActive(true);
            secondBg.transform.parent.gameObject.SetActive(true);
            secondDetail.gameObject.SetActive(true);
            secondEquipSprite.spriteName = equipSlotAttr.spriteName;
            secondEquipBgSprite.spriteName = BackpackEquipSlot.GetBgSpriteName(equipSlotAttr.quality);
            secondName.text = equipSlotAttr.GetMutiLanguageEquipName();
            secondHandType.text = equipSlotAttr.GetEquipSlotStr();
            secondAttack.text = equipSlotAttr.GetAttackArmorStr();
            secondAttackType.spriteName = equipSlotAttr.GetAttackTypeSprite();
            secondDetail.text = equipSlotAttr.GetContentString().Trim();
            if (secondDetail.text.Length > secondDetail.processedText.Length)
            {
                secondDetailObj.gameObject.SetActive(true);
            }
            else
            {
                secondDetailObj.gameObject.SetActive(false);
            }
            secondDetail.SetDisplayTextWithElipsis();
            secondPrice.text = equipSlotAttr.GetPrice().ToString();
            buyBtn.gameObject.SetActive(false);
            dropBtn.gameObject.SetActive(false);
            // Rings get neither a buy nor a drop button and keep the regular price.
            if (backpack != null && equipSlotAttr.slot != EquipSlot.eRing)
            {
                if (backpack.type == BackpackType.eEquipShop)
                {
                    secondEquipBannerObj.SetActive(false);
                    // In the equipment shop the banner is hidden and the sale price replaces the
                    // price. OnSecondDetailBtnClick parses this label, so the detail view receives
                    // the sale price there.
                    secondPrice.text = equipSlotAttr.GetSalePrice().ToString();
                    buyBtn.gameObject.SetActive(true);
                }
                else if (backpack.type == BackpackType.eBackpack)
                {
                    dropBtn.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            secondBg.transform.parent.gameObject.SetActive(false);
            secondDetail.gameObject.SetActive(false);
        }
        secondAttr = equipSlotAttr;
        return flag1 || flag2;
    }

    public void OnFirstDetailBtnClick()
    {
        // int.Parse throws FormatException if the label text is not an integer.
        CommonTooltip.Instance.ShowEquipDetail(true, firstAttr, int.Parse(firstPrice.text));
    }

    public void OnSecondDetailBtnClick()
    {
        // Same as the first handler, using the second panel's stored attribute and price label.
        CommonTooltip.Instance.ShowEquipDetail(true, secondAttr, int.Parse(secondPrice.text));
    }
}
