/*
 * Lets the player pick a direction for a ballista: each direction button calls SetDirection on
 * xBow and then closes the picker, while cancel only closes it. xBow must be set before Show,
 * because Begin moves the panel to the ballista's local position.
 */
using UnityEngine;

public class CommonTooltipXbowDirection : CommonTooltipPanelBase
{
    [HideInInspector]
    public BallistaAuxiliary xBow;

    protected override void Begin()
    {
        base.Begin();
        this.transform.localPosition = xBow.transform.localPosition;
    }

    public void OnTopClick()
    {
        xBow.SetDirection(ToolTipAlignType.eTop);
        CommonTooltip.Instance.ShowXbowDirection(false, null);
    }

    public void OnBottomClick()
    {
        xBow.SetDirection(ToolTipAlignType.eBottom);
        CommonTooltip.Instance.ShowXbowDirection(false, null);
    }

    public void OnLeftClick()
    {
        xBow.SetDirection(ToolTipAlignType.eLeft);
        CommonTooltip.Instance.ShowXbowDirection(false, null);
    }

    public void OnRightClick()
    {
        xBow.SetDirection(ToolTipAlignType.eRight);
        CommonTooltip.Instance.ShowXbowDirection(false, null);
    }

    public void OnCancelClick()
    {
        CommonTooltip.Instance.ShowXbowDirection(false, null);
    }
}
