/// <summary>
/// SetOwner adds the affix to the global GameData.levelAutoWorkList rather than to an owner list,
/// and UnInit removes it.
/// </summary>
public class LevelLoadAffixBase : AffixSkillBase
{
	public LevelLoadAffixBase()
	{
		usageType = AffixUsageType.eLevelLoad;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		GameData.levelAutoWorkList.Add(this);
	}

	protected override void UnInit()
	{
		GameData.levelAutoWorkList.Remove(this);
	}
}
