/// <summary>
/// A self-targeted prop that restores the owner's HP by the prop's effect value, truncated to an
/// integer.
/// </summary>
public class BloodBottleSkill : PropSkillBase
{
    public BloodBottleSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        owner.RestoreHp((int)attr.effectVal);
        return true;
    }
}
