/// <summary>
/// Base for on-attack affixes: SetOwner adds it to the owner's combatAtkAffixList, UnInit removes
/// it, and AutoWork fails for a missing or dead target.
/// </summary>
public class CombatAttackAffixBase : AffixSkillBase
{
	public CombatAttackAffixBase()
	{
		usageType = AffixUsageType.eCombatAttack;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		owner.combatAtkAffixList.Add(this);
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
		owner.combatAtkAffixList.Remove(this);
	}
}
