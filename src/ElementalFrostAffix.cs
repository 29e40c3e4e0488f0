/*
 * On a living target, deals frost magic damage from the owner equal to affectVal rounded up, then
 * logs the trigger.
 */
using UnityEngine;

public class ElementalFrostAffix : CombatAttackAffixBase
{
	public ElementalFrostAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		target.TakeMagicDamage(owner, Mathf.CeilToInt(affectVal), MagicType.eFrost, EquipSlot.eMainHand, false, true);
		Debug.Log("ElementalFrostAffix trigger!");
		return true;
	}
}
