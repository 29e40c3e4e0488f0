using UnityEngine;

//技 技能无视削弱防护
public class WeakenImmuneAffix : AffixSkillBase
{
    public WeakenImmuneAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        // Init calls the base Init before adding the state.
        base.Init();
        // Removed again with ResetBehaviorState in UnInit.
        target.SetBehaviorState(ActorBuffState.eWeakenImmune);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        target.ResetBehaviorState(ActorBuffState.eWeakenImmune);
    }
}
