/*
 * An NPC on the board that claims its cells on start, shows the shop cursor on hover, and opens
 * the tattoo panel only while a god blessing is set.
 */
using System;
using UnityEngine;

public class Tattooist : GridBase
{
    public override void OnLeftClick()
    {
        if (GodAttribute.curGod == null)
        {
            CommonTooltip.Instance.ShowToast(Localization.Get("at_no_god_bless_you"), 3f);
        }
        else
        {
            BackpackInit.Instance.Show(BackpackType.eTatoo);
        }
    }

    public override void OnRightClick()
    {
    }

    protected override void Start()
    {
        base.Start();
        UpdateGrids(false, false, false);
    }

    public override void OnCursorOn()
    {
        CustomCursor.Instance.Type = CustomCursorType.eShop;
    }
}
