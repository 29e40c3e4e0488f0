/*
 * Gives its target the eCurseImmune buff state in Init and resets it in UnInit after the base
 * UnInit; the constructor sets isTargetSelf.
 */
using UnityEngine;

//技 免疫诅咒
public class CurseImmuneAffix : AffixSkillBase
{
    public CurseImmuneAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        // Removed again with ResetBehaviorState in UnInit.
        target.SetBehaviorState(ActorBuffState.eCurseImmune);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        target.ResetBehaviorState(ActorBuffState.eCurseImmune);
    }
}
