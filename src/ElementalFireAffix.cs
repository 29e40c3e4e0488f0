/*
 * On a living target, deals fire magic damage from the owner equal to affectVal rounded up, then
 * logs the trigger.
 */
using UnityEngine;

public class ElementalFireAffix : CombatAttackAffixBase
{
	public ElementalFireAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		target.TakeMagicDamage(owner, Mathf.CeilToInt(affectVal), MagicType.eFire, EquipSlot.eMainHand, false, true);
		Debug.Log("ElementalFireAffix trigger!");
		return true;
	}
}
