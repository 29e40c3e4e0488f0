/*
 * Backpack slot for one rune type and subtype that shows how many of that rune remain available.
 * In the furnace backpack, a right click moves one rune into the first empty furnace slot and
 * lowers the shown count. Passing that furnace slot to Replace takes the rune back and raises the
 * count. The count is local display state, reset from the player's star data by FitByType or
 * RefreshDisplayNumByAttr.
 */
using UnityEngine;

public class RuneStoneInBackpack : BackpackSlot
{

    public SceneStarType type;

    public SceneStarSubType subType;

    public UILabel numberLabel;

    public UserStarsAttribute runeAttr;

    private int mRuneNum;

    /// <summary>
    /// Setting the count always refreshes the label, so every change goes through this property.
    /// </summary>
    public int DisplayRuneNum
    {
        get
        {
            return mRuneNum;
        }
        set
        {
            mRuneNum = value;
            RefreshDisplayRuneNum();
        }
    }

    public void FitByType()
    {
        // Looks up the player's star entry for this type and subtype, then sets both sprites and
        // the count from it.
        runeAttr = UserStarsAttribute.GetStarAttrByType(GameData.userStarsList, type, subType);
        background.spriteName = RuneStoneMono.GetRuneStoneBgName(type);
        icon.spriteName = RuneStoneMono.GetRuneName(type, subType);
        DisplayRuneNum = runeAttr.starNums;
        RefreshDisplayNumByAttr();
    }

    public void RefreshDisplayNumByAttr()
    {
        if (runeAttr != null)
        {
            DisplayRuneNum = runeAttr.starNums;
        }
    }

    public void RefreshDisplayRuneNum()
    {
        numberLabel.text = DisplayRuneNum.ToString();
    }

    public override BackpackSlot Replace(BackpackSlot item)
    {
        if (item == null)
        {
            return this;
        }
        // Only a furnace slot holding this very rune hands it back. Any other item, or a furnace
        // slot holding a different rune, leaves the count unchanged and returns null.
        if (item.GetType() == typeof(BackpackFuranceRuneStoneSlot))
        {
            var furanceItem = item as BackpackFuranceRuneStoneSlot;
            if (furanceItem.RuneSlot == this)
            {//点击的是已经放进去的符文
                furanceItem.RuneSlot = null;
                DisplayRuneNum++;//将之重新放回去
            }
            return null;
        }

        return null;
    }

    public override void OnRightButtonClick()
    {
        // Right clicks do nothing outside the furnace rune-stone backpack.
        if (backpack.type != BackpackType.eFurnaceRuneStone)
        {
            return;
        }
        if (DisplayRuneNum <= 0)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
        if (runeAttr.mainType == SceneStarType.eGold)
        {
            //金色不能放入符文炉
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
        //检测是否可以放入到符文炉中
        var panel = backpack.runeStonePanel;
        bool isPutIn = false;
        // Fills the first empty furnace slot only; if every slot is occupied, the wrong sound
        // plays and the count stays.
        for (int i = 0; i < panel.runeStones.Count; i++)
        {
            var runeSlot = panel.runeStones[i];
            if (runeSlot.RuneSlot == null)
            {
                runeSlot.RuneSlot = this;
                isPutIn = true;
                DisplayRuneNum--;
                break;
            }
        }
        if (!isPutIn)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
    }

    public override void OnLeftButtonClick()
    {
    }

    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
    }

}
