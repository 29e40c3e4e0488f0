/*
 * A shop NPC on the board. Start picks a mini sprite by shop type and claims its cells outside
 * boss rounds. A left click opens the matching backpack panel. Hovering sets a hammer cursor for
 * the two furnaces and a shop cursor otherwise.
 */
using UnityEngine;
using System;

public class ShopGrid : GridBase
{
    public ShopType type;
    public UISprite sprite;
    protected override void Start()
    {
        switch (type)
        {
            case ShopType.eEquipShop:
                sprite.spriteName = "npc_002_mini";
                break;
            case ShopType.ePropShop:
                sprite.spriteName = "npc_001_mini";
                break;
            case ShopType.eEquipFurnace:
                sprite.spriteName = "npc_003_mini";
                break;
            case ShopType.eRuneStoneFurnace:
                sprite.spriteName = "npc_004_mini";
                break;
            case ShopType.eSkillShop:
                sprite.spriteName = "npc_005_mini";
                break;
            default:
                break;
        }
        // During a boss round the NPC's cells are not claimed.
        if (!GameData.isBossRound)
        {
            UpdateGrids(false, false, false);
        }
    }

    public override void OnLeftClick()
    {
        switch (type)
        {
            case ShopType.eEquipShop:
                BackpackInit.Instance.Show(BackpackType.eEquipShop);
                break;
            case ShopType.ePropShop:
                BackpackInit.Instance.Show(BackpackType.ePropShop);
                break;
            case ShopType.eEquipFurnace:
                // The equipment furnace opens no panel; it only shows an unavailable toast for 1.5
                // seconds.
                CommonTooltip.Instance.ShowToast(Localization.Get("gp_unavailable"), 1.5f);
                break;
            case ShopType.eRuneStoneFurnace:
                BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone);
                break;
            case ShopType.eSkillShop:
                BackpackInit.Instance.Show(BackpackType.eSkillShop);
                break;
            default:
                break;
        }
    }

    public override void OnRightClick()
    {
    }
    public override void OnCursorOn()
    {
        if (type == ShopType.eEquipFurnace || type == ShopType.eRuneStoneFurnace)
        {
            CustomCursor.Instance.Type = CustomCursorType.eHammer;
        }
        else
        {
            CustomCursor.Instance.Type = CustomCursorType.eShop;
        }
    }
}
