/// <summary>
/// A self-targeted prop that puts the owner in the hit-call buff state and switches that buff on in
/// the buff manager.
/// </summary>
public class HitCallSkill : PropSkillBase
{
    public HitCallSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        owner.SetBehaviorState(ActorBuffState.eHitCall);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eHitCall, 1);
        return true;
    }
}
