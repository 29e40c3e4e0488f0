/// <summary>
/// Base for equip-replace affixes: SetOwner adds it to equipReplaceAffixList, UnInit removes it,
/// and AutoWork fails for a missing or dead target.
/// </summary>
public class EquipReplaceAffixBase : AffixSkillBase
{
	public EquipReplaceAffixBase()
	{
		usageType = AffixUsageType.eEquipReplace;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		owner.equipReplaceAffixList.Add(this);
	}

	public override bool AutoWork()
	{
		if (target == null || target.state == ActorState.eDied)
		{
			return false;
		}
		return true;
	}

	protected override void UnInit()
	{
		owner.equipReplaceAffixList.Remove(this);
	}
}
