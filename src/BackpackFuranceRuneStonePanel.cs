/*
 * Runs the rune-stone furnace. A row of slots each holds a reference to a backpack rune stone.
 * Once every slot holds a stone of one shared tier, the panel spends coins, removes one of each
 * placed stone and grants one random stone of the next tier. Placing a stone lowers its
 * DisplayRuneNum and clearing a slot raises it, so the backpack shows counts net of stones waiting
 * in the furnace. Each assignment to a slot's RuneSlot redraws that slot and re-runs
 * CheckFuranceBtnEnable, so the furnace button follows slot occupancy. Init has to run when the
 * panel opens, to empty the slots and hide the previous result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class BackpackFuranceRuneStoneSlot : BackpackSlot
{
    /// <summary>
    /// Stone currently placed here; null means the slot is empty. Write through RuneSlot rather
    /// than this field, so the redraw and the button check run.
    /// </summary>
    private RuneStoneInBackpack mRuneSlot;
    public RuneStoneInBackpack RuneSlot
    {
        set
        {
            mRuneSlot = value;
            RefreshSlotByEquipAttr(true);
            backpack.runeStonePanel.CheckFuranceBtnEnable();
        }
        get
        {
            return mRuneSlot;
        }
    }

    /// <summary>
    /// Draws the slot from the placed stone's tier and subtype; an empty slot gets empty sprite
    /// names. The isOpacity and bgSpriteName arguments are not used here.
    /// </summary>
    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName = null)
    {
        if (RuneSlot == null)
        {
            background.spriteName = string.Empty;
            icon.spriteName = string.Empty;
        }
        else
        {
            background.spriteName = RuneStoneMono.GetRuneStoneBgName(RuneSlot.runeAttr.mainType);
            icon.spriteName = RuneStoneMono.GetRuneName(RuneSlot.runeAttr.mainType, RuneSlot.runeAttr.subType);
        }
    }

    public override void OnLeftButtonClick()
    {
    }

    /// <summary>
    /// A right click empties the slot and gives the stone's one unit back to its backpack count.
    /// </summary>
    public override void OnRightButtonClick()
    {
        if (RuneSlot != null)
        {
            RuneSlot.DisplayRuneNum += 1;
            RuneSlot = null;
        }
    }

    /// <summary>
    /// Accepts only a RuneStoneInBackpack with at least one unit not already placed; gold stones
    /// and stones with a zero count are refused with the wrong-action sound. If the slot already
    /// holds a different stone, that stone's unit goes back to its count before the new one is
    /// taken, so each placement lowers one count by one. Dropping the same stone again changes
    /// nothing. Any non-null item yields null, and a null item yields this slot.
    /// </summary>
    public override BackpackSlot Replace(BackpackSlot item)
    {
        if (item == null) return this;
        
        if (item.GetType() == typeof(RuneStoneInBackpack))
        {
            RuneStoneInBackpack runeSlot = item as RuneStoneInBackpack;
            if (runeSlot.DisplayRuneNum > 0)
            {
                // Gold has no next tier in OnFuranceNewRuneButtonClick, so it is turned away here
                // already.
                if (runeSlot.runeAttr.mainType == SceneStarType.eGold)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                    return null;
                }

                if (RuneSlot == null)
                {
                    RuneSlot = runeSlot;
                    runeSlot.DisplayRuneNum -= 1;
                }
                else if (RuneSlot != runeSlot)
                {
                    RuneSlot.DisplayRuneNum += 1;
                    RuneSlot = runeSlot;
                    RuneSlot.DisplayRuneNum -= 1;
                }
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
            return null;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Only an occupied slot can be dragged.
    /// </summary>
    public override bool DragAvailable()
    {
        if (RuneSlot == null)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}

public class BackpackFuranceRuneStonePanel : MonoBehaviour
{
    public List<BackpackFuranceRuneStoneSlot> runeStones = new List<BackpackFuranceRuneStoneSlot>();

    public BackpackInit backpack;

    public UIButton furanceBtn;
    public GameObject resultBtn;
    public UISprite resultRunestoneBg;
    public UISprite resultRunestoneSprite;

    /// <summary>
    /// Rune stone entries shown beside the furnace; they are refitted on Init and refreshed after
    /// each fusion.
    /// </summary>
    public RuneStoneInBackpack[] backpackStones;

    public void Init()
    {
        furanceBtn.gameObject.SetActive(true);
        resultBtn.SetActive(false);
        for (int i = 0; i < runeStones.Count; i++)
        {
            runeStones[i].RuneSlot = null;
        }

        for (int i = 0; i < backpackStones.Length; i++)
        {
            backpackStones[i].FitByType();
        }
    }

    public void OnExitBtnClick()
    {
        BackpackInit.Instance.Close(true);
    }

    public void RefreshDisplayByAttr()
    {
        for (int i = 0; i < backpackStones.Length; i++)
        {
            backpackStones[i].RefreshDisplayNumByAttr();
        }
    }

    /// <summary>
    /// The button is enabled only when every slot holds a stone; an empty slot list leaves it
    /// enabled. The slot list is read through backpack.runeStonePanel rather than this object's own
    /// field.
    /// </summary>
    public void CheckFuranceBtnEnable()
    {
        bool enable = true;
        for (int i = 0; i < backpack.runeStonePanel.runeStones.Count; i++)
        {
            var runeSlot = backpack.runeStonePanel.runeStones[i].RuneSlot;
            if (runeSlot == null)
            {
                enable = false;
                break;
            }
        }

        furanceBtn.isEnabled = enable;
    }

    /// <summary>
    /// Validates, charges and performs one fusion. Each slot's tier is compared with the slot
    /// before it, and the first slot with itself, so all tiers are equal exactly when no
    /// neighbouring pair differs; smallType keeps the tier last found equal. Copper costs 100
    /// coins, silver costs 200 and gold is refused. On success every placed stone loses one star
    /// count, the slots are cleared, and a random stone of the next tier (copper to silver, silver
    /// to gold) gains one.
    /// </summary>
    public void OnFuranceNewRuneButtonClick()
    {
        bool allSame = true;
        SceneStarType smallType = SceneStarType.eUnknow;
        for (int i = 0; i < backpack.runeStonePanel.runeStones.Count; i++)
        {
            var runeSlot = backpack.runeStonePanel.runeStones[i].RuneSlot;

            int index = i - 1;
            if (index < 0)
            {
                index = 0;
            }
            // Needs no null check of its own: for i above zero this slot passed the check on the
            // previous pass, and for i zero it is runeSlot itself.
            var srcStone = backpack.runeStonePanel.runeStones[index].RuneSlot;

            if (runeSlot == null)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                return;
            }
            if (runeSlot.runeAttr.mainType != srcStone.runeAttr.mainType)
            {
                allSame = false;
            }
            else
            {
                smallType = runeSlot.runeAttr.mainType;
                continue;
            }
        }

        if (!allSame)
        {
            CommonTooltip.Instance.ShowToast(Localization.Get("at_must_same_lvl_rune"), 3f);
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }

        if (smallType == SceneStarType.eGold)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }

        if (smallType == SceneStarType.eCopper)
        {
            // A false result from ChangeGoldCoins stops the fusion before any stone is touched.
            if (!Hero.GetInstance().ChangeGoldCoins(-100))
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"), 3f);
                return;
            }
        }
        else if (smallType == SceneStarType.eSilver)
        {
            if (!Hero.GetInstance().ChangeGoldCoins(-200))
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_no_enough_money"), 3f);
                return;
            }
        }

        // Clearing RuneSlot here does not restore DisplayRuneNum, because the stone is used up;
        // its stored starNums drops by one instead.
        for (int i = 0; i < backpack.runeStonePanel.runeStones.Count; i++)
        {
            var stoneSlot = backpack.runeStonePanel.runeStones[i];
            stoneSlot.RuneSlot.runeAttr.starNums -= 1;
            stoneSlot.RuneSlot.runeAttr.UpdateData();
            stoneSlot.RuneSlot = null;
        }

        SceneStarType resultType = SceneStarType.eUnknow;
        if (smallType == SceneStarType.eCopper)
        {
            resultType = SceneStarType.eSilver;
        }
        else if (smallType == SceneStarType.eSilver)
        {
            resultType = SceneStarType.eGold;
        }

        // Integer Random.Range excludes its upper bound, so stype is 1 to 4 and the subtype is
        // picked from four values.
        int stype = UnityEngine.Random.Range(1, 5);
        SceneStarSubType subType = (SceneStarSubType)stype;

        UserStarsAttribute attr = UserStarsAttribute.GetStarAttrByType(GameData.userStarsList, resultType, subType);
        attr.starNums += 1;
        attr.UpdateData();
        Singleton2Mono<AudioManager>.GetInstance().PlayFuranceSucceed();

        // Hides the furnace button and shows the result sprites until Init runs again.
        furanceBtn.gameObject.SetActive(false);
        backpack.runeStonePanel.resultBtn.SetActive(true);
        backpack.runeStonePanel.resultRunestoneSprite.spriteName = RuneStoneMono.GetRuneName(resultType, subType);
        backpack.runeStonePanel.resultRunestoneBg.spriteName = RuneStoneMono.GetRuneStoneBgName(resultType);
        backpack.runeStonePanel.RefreshDisplayByAttr();
    }
}
