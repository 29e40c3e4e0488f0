/// <summary>
/// SetOwner adds the affix to the owner's gridRoundAffixList and UnInit removes it; maskGrid is one
/// static value shared across every instance.
/// </summary>
public class GridRoundAffixBase : AffixSkillBase
{
	public static MaskGrid maskGrid = default(MaskGrid);

	public GridRoundAffixBase()
	{
		usageType = AffixUsageType.eGridRound;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		owner.gridRoundAffixList.Add(this);
	}

	protected override void UnInit()
	{
		owner.gridRoundAffixList.Remove(this);
	}
}
