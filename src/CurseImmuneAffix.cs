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
        // Removed again with RemoveBuffState in UnInit.
        target.AddBuffState(ActorBuffState.eCurseImmune);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        target.RemoveBuffState(ActorBuffState.eCurseImmune);
    }
}
