/// <summary>
/// SetOwner adds the affix to the owner's gridTurnOverAffixList and UnInit removes it; maskGrid is
/// one static value shared across every instance.
/// </summary>
public class GridTurnOverAffixBase : AffixSkillBase
{
	public static MaskGrid maskGrid = default(MaskGrid);

	public GridTurnOverAffixBase()
	{
		usageType = AffixUsageType.eGridTurnOver;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		owner.gridTurnOverAffixList.Add(this);
	}

	protected override void UnInit()
	{
		owner.gridTurnOverAffixList.Remove(this);
	}
}
