/// <summary>
/// A self-targeted prop that restores the owner's MP by the effect value, truncated to an integer.
/// </summary>
public class MagicBottleSkill : PropSkillBase
{
    public MagicBottleSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        owner.RestoreMp((int)attr.effectVal);
        return true;
    }
}
