/// <summary>
/// A self-targeted prop that calls Hero.ChangeLevel on the hero instance.
/// </summary>
public class LevelUpgradeSkill : PropSkillBase
{
    public LevelUpgradeSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        Hero.GetInstance().ChangeLevel();
        return true;
    }
}
