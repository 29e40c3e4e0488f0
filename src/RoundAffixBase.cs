/// <summary>
/// SetOwner adds the affix to the owner's roundAffixList, and UnInit removes it from that list.
/// </summary>
public class RoundAffixBase : AffixSkillBase
{
	public RoundAffixBase()
	{
		usageType = AffixUsageType.eRound;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		owner.roundAffixList.Add(this);
	}

	protected override void UnInit()
	{
		owner.roundAffixList.Remove(this);
	}
}
