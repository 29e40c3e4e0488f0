/// <summary>
/// A self-targeted prop that puts the owner in both the hit-call and critical-call buff states and
/// switches the critical-call buff on in the buff manager.
/// </summary>
public class CriticalCallSkill : PropSkillBase
{
    public CriticalCallSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        owner.SetBehaviorState(ActorBuffState.eHitCall);
        owner.SetBehaviorState(ActorBuffState.eCriticalCall);

        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCriticalCall, 1);

        return true;
    }
}
