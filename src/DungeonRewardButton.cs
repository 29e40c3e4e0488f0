/*
 * One selectable reward in a dungeon reward panel. The Attr setter labels it, a click makes it the
 * panel's selection, Select and UnSelect swap its sprite, and DoRewardByType grants the reward.
 * HP, MP and coins are applied to the hero directly, and the shop types open the matching backpack
 * shop.
 */
using UnityEngine;

public class DungeonRewardButton : UISelectButton 
{
    public CommonTooltipDungeonReward rewardPanel;
    public BonusType type;
    public UILabel label;
    public UIButton button;

    private BonusAttribute mAttr;

    public BonusAttribute Attr
    {
        get
        {
            return mAttr;
        }
        set
        {
            mAttr = value;
            // A null attribute leaves the label text unchanged.
            if (value != null)
            {
                switch (value.type)
                {
                    case BonusType.eHp:
                        // Example: an HP bonus with val 30 reads +30, while shop bonuses show a
                        // localized shop name instead.
                        label.text = "+" + value.val;
                        break;
                    case BonusType.eMp:
                        label.text = "+" + value.val;
                        break;
                    case BonusType.eCoin:
                        label.text = "+" + value.val;
                        break;
                    case BonusType.eEquipShop:
                        label.text = Localization.Get("bp_shop_equip");
                        break;
                    case BonusType.eRuneStone:
                        label.text = Localization.Get("bp_shop_rune_stone");
                        break;
                    case BonusType.ePropShop:
                        label.text = Localization.Get("bp_shop_prop");
                        break;
                    case BonusType.eSkillShop:
                        label.text = Localization.Get("bp_shop_skill");
                        break;
                }
            }
        }
    }

    public override void Select()
    {
        // Only the normal sprite changes, so the hover and pressed sprites stay as they were.
        button.normalSprite = "reward_button_03";
    }

    public override void UnSelect()
    {
        button.normalSprite = "reward_button_01";
    }

    public void OnClick()
    {
        rewardPanel.Select = this;
    }

    /// <summary>
    /// Attr must be set first, since its type is read without a null check; a type outside these
    /// cases grants nothing.
    /// </summary>
    public void DoRewardByType()
    {
        switch (Attr.type)
        {
            case BonusType.eHp:
                Hero.GetInstance().RestoreHp(Attr.val);
                break;
            case BonusType.eMp:
                Hero.GetInstance().RestoreMp(Attr.val);
                break;
            case BonusType.eCoin:
                Hero.GetInstance().ChangeGoldCoins(Attr.val);
                break;
            case BonusType.eEquipShop:
                BackpackInit.Instance.Show(BackpackType.eEquipShop, true);
                break;
            case BonusType.eRuneStone:
                BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone, true);
                break;
            case BonusType.ePropShop:
                BackpackInit.Instance.Show(BackpackType.ePropShop, true);
                break;
            case BonusType.eSkillShop:
                BackpackInit.Instance.Show(BackpackType.eSkillShop, true);
                break;
        }
    }
}
