/// <summary>
/// A self-targeted prop that passes the effect value, truncated to an integer, to
/// MagicBltUI.IncreaseValEx.
/// </summary>
public class MbRestoreExSkill : PropSkillBase
{
    public MbRestoreExSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        MagicBltUI.IncreaseValEx((int)attr.effectVal);
        return true;
    }
}
