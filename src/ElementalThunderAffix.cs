/*
 * On a living target, deals thunder magic damage from the owner equal to affectVal rounded up,
 * then logs the trigger.
 */
using UnityEngine;

public class ElementalThunderAffix : CombatAttackAffixBase
{
	public ElementalThunderAffix()
	{
	}

	public override bool AutoWork()
	{
		if (!base.AutoWork())
		{
			return false;
		}
		target.TakeMagicDamage(owner, Mathf.CeilToInt(affectVal), MagicType.eThunder, EquipSlot.eMainHand, false, true);
		Debug.Log("ElementalThunderAffix trigger!");
		return true;
	}
}
