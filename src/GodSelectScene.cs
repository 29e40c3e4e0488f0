/*
 * Drives the god-choosing screen. Start drops any god the hero already follows through
 * BetrayalByNoDebuff, shows each item's normal or broken sprite by its unlock and enable state,
 * and resets the backpack. Each per-god click handler passes its GodType to OnGodClickByType.
 * Until a god has been taken, that method stores the god in curSelectAttr and opens a confirmation
 * box that is given this component. OnGodBoxSelect works on curSelectAttr, so a click must come
 * before it. On success it sets isUsed, which blocks further clicks, and marks the choice on the
 * items.
 */
using System;
using UnityEngine;

public class GodSelectScene : MonoBehaviour 
{
	/// <summary>
	/// 神明UI挂的脚本
	/// </summary>
	public 	GodSelectItem[]	godItem;
    public UIAtlas godSpriteAtlas;

	//当前选中的神
    private GodAttribute curSelectAttr;

	//判断是否已经选择了神
	private bool isUsed;
    void Start()
    {
        if (GodAttribute.curGod != null)
        {
            GodAttribute.curGod.BetrayalByNoDebuff();
        }

        //初始化神明UI的图片
        for (int i = 0; i < godItem.Length; ++i)
        {
            // The item's GodType decides which attributes are read, and the sprite names come from
            // those attributes rather than from the item itself.
            GodAttribute godAttr = GodAttribute.GetByType(godItem[i].type);
            //根据是否开启改变图片
            if (godAttr.isUnlock && godAttr.isEnabled)
                godItem[i].sprite.spriteName = godAttr.spriteName;
            else
                godItem[i].sprite.spriteName = godAttr.spriteNameBroken;
        }

        //每次这页刷新，道具都清空重选
        BackpackInit.Instance.Reset(false);
    }

    private void OnGodClickByType(GodType type)
    {
        //如果未选择了神
        if (!isUsed)
        {
            curSelectAttr = GameData.godMap[type];

            //如果神已开启，点击神就弹出一个框
            if (curSelectAttr != null && curSelectAttr.isUnlock && curSelectAttr.isEnabled)
            {
                // Only the first buff and the first extra debuff are shown, so an unlocked,
                // enabled god is expected to have at least one of each.
                string text = string.Format(Localization.Get("at_god_worship_tip"), curSelectAttr.detail, curSelectAttr.buffList[0].detail, curSelectAttr.extraDebuffList[0].detail, curSelectAttr.outSatiCost);

                CommonTooltip.Instance.ShowGodBox(true, godSpriteAtlas, curSelectAttr.spriteName, text, curSelectAttr.outSatiCost, this);
            }
        }
    }

    public void OnGodBoxSelect()
    {
        // The box has already taken the fee, so the gold held before it is compared with the fee.
        if (GameData.curUserProp.goldCoins + curSelectAttr.outSatiCost < curSelectAttr.outSatiCost)
        {
            CommonTooltip.Instance.ShowToast(String.Format(Localization.Get("at_can_not_believe_god"), curSelectAttr.outSatiCost, 3), 3f);
        }
        else
        {
            Hero.GetInstance().AddGodAttr(curSelectAttr, false);
            CommonTooltip.Instance.ShowToast(String.Format(Localization.Get("at_have_believe_god"), curSelectAttr.name, curSelectAttr.ringName), 3f);

            // From here on, OnGodClickByType ignores every click, so only one god can be taken
            // while this component lives.
            isUsed = true;

            //使没选中的神的图像灰色
            for (int i = 0; i < godItem.Length; ++i)
            {
                if (godItem[i].type == curSelectAttr.type)
                {
                    godItem[i].sprite.spriteName = curSelectAttr.spriteNameHL;
                }
                else
                {
                    // The chosen item swaps to its highlight sprite, while the others keep their
                    // sprites but are tinted gray.
                    godItem[i].sprite.color = Color.gray;
                }
            }
        }
    }

	/// <summary>
	/// 点击岩石之神
	/// </summary>
	public void OnRockGodClick()
	{
		OnGodClickByType(GodType.eGodOfRock);
	}

	/// <summary>
	/// 点击契约之神
	/// </summary>
	public void OnContractGodClick()
	{
		OnGodClickByType(GodType.eGodOfContract);
	}

	/// <summary>
	/// 点击复仇之神
	/// </summary>
	public void OnRevengeGodClick()
	{
		OnGodClickByType (GodType.eGodOfRevenge);
	}

	/// <summary>
	/// 点击魔法之神
	/// </summary>
	public void OnMagicGodClick()
	{
		OnGodClickByType (GodType.eGodOfMagic);
	}

	/// <summary>
	/// 点击哥布林之神
	/// </summary>
	public void OnGoblinGodClick()
	{
		OnGodClickByType (GodType.eGodOfGoblin);
	}

	/// <summary>
	/// 点击治愈之神
	/// </summary>
	public void OnCureGodClick()
	{
		OnGodClickByType (GodType.eGodOfCure);
	}

	/// <summary>
	/// 点击战斗之神
	/// </summary>
	public void OnCombatGodClick()
	{
		OnGodClickByType (GodType.eGodOfCombat);
	}

	/// <summary>
	/// 点击荒芜之神
	/// </summary>
	public void OnDesolationGodClick()
	{
		OnGodClickByType (GodType.eGodOfDesolation);
	}

	/// <summary>
	/// 点击邪恶之神
	/// </summary>
	public void OnEvilGodClick()
	{
		OnGodClickByType (GodType.eGodOfEvil);
	}

    public void OnExitClick()
    {
        DiabloScene.StartRandomDungeon(1);
	}

    protected void OnApplicationQuit()
    {
        // Writes 0 under GamePause in PlayerPrefs when the application quits.
        PlayerPrefs.SetInt("GamePause", 0);
    }
}
