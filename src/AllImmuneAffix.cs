/*
 * Sets the all-immune behavior state on the owner when the affix initializes, and clears that same
 * state when it is removed.
 */
using UnityEngine;

//行 血瓶、商店刷新、陷阱全免疫。行军模式下怪物可复活，经验值增加100%

public class AllImmuneAffix : AttributeAffixBase
{
    public AllImmuneAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    protected override bool Init()
    {
        owner.SetBehaviorState(ActorBuffState.eAllImmune);
        return true;
    }

    protected override void UnInit()
    {
        owner.ResetBehaviorState(ActorBuffState.eAllImmune);
    }
}
