/// <summary>
/// Base for affixes run before the owner attacks: SetOwner adds it to combatBeforeAtkAffixList,
/// UnInit removes it, and AutoWork fails for a missing or dead target.
/// </summary>
public class CombatBeforeAttackAffixBase : AffixSkillBase
{
	public CombatBeforeAttackAffixBase()
	{
		usageType = AffixUsageType.eCombatBeforeAttack;
	}

	public override void SetOwner(Actor actor)
	{
		base.SetOwner(actor);
		owner.combatBeforeAtkAffixList.Add(this);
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
		owner.combatBeforeAtkAffixList.Remove(this);
	}
}
