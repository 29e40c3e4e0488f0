/// <summary>
/// Targets its own owner and registers in the owner's died-affix list.
/// </summary>
public class DiedAffixBase : AffixSkillBase
{
	public bool isTriggered;

	// A rebirth affix runs alone when its owner dies (the other died affixes wait).
	public bool isRebirth;

	public DiedAffixBase()
	{
		isTargetSelf = true;
		usageType = AffixUsageType.eDied;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		owner.diedAffixList.Add(this);
	}

	protected override void UnInit()
	{
		owner.diedAffixList.Remove(this);
	}
}
