/*
 * When the effect ends, adds soul to MagicBltUI unless restore has been cleared.
 */
using UnityEngine;

public class SoulFlyFx : PositionFxBase
{
    public int soul = 1;
    [HideInInspector]
    public bool restore = true;

    protected override void EndWork()
    {
        base.EndWork();
        if (restore)
        {
            MagicBltUI.IncreaseVal(soul);
        }
    }
}
