/// <summary>
/// A self-targeted prop skill that ends any active monster poison effect through
/// MPosionSkill.ForceUninit.
/// </summary>
public class AntiPoisonSkill : PropSkillBase
{
    public AntiPoisonSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        MPosionSkill.ForceUninit();
        return true;
    }
}
