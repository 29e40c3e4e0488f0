/// <summary>
/// A self-targeted prop that gives a living target a fixed 10 HP and 1 MP, ignoring the effect
/// value. It returns false when the target is null or dead.
/// </summary>
public class InjectionSkill : PropSkillBase
{
    public InjectionSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            target.RestoreHp(10);
            target.RestoreMp(1);
            return true;
        }
        return false;
    }
}
