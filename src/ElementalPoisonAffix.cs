/*
 * On a living target, deals poison magic damage from the owner equal to affectVal rounded up, then
 * logs the trigger.
 */
using UnityEngine;

public class ElementalPoisonAffix : CombatAttackAffixBase
{
	public ElementalPoisonAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		target.TakeMagicDamage(owner, Mathf.CeilToInt(affectVal), MagicType.ePoison, EquipSlot.eMainHand, false, true);
		Debug.Log("ElementalPoisonAffix trigger!");
		return true;
	}
}
