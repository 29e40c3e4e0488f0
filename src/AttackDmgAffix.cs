/*
 * Deals the owner's main-hand attack damage to a living target, using affectVal rounded up (4.2
 * becomes 5).
 */
using UnityEngine;

public class AttackDmgAffix : CombatAttackAffixBase
{
	public AttackDmgAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		target.TakeAttackDamage(owner, Mathf.CeilToInt(affectVal), EquipSlot.eMainHand, false, true);
		Debug.Log("AttackDmgAffix trigger!");
		return true;
	}
}
