/*
 * A queued tooltip panel that uses only the base show and hide behaviour.
 */
using UnityEngine;

public class CommonTooltipPausePanel : CommonTooltipPanelBase
{
    protected override void Begin()
    {
        base.Begin();
    }
}
