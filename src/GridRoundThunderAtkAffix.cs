/*
 * Hero-owned affix. Each time base AutoWork allows it and it is not suspended, it picks one random
 * living monster and deals thunder damage. The damage is the hero's main-hand damage times
 * affectVal, rounded up: for example 40 at 1.5 gives 60.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridRoundThunderAtkAffix : GridRoundAffixBase
{
	protected int curDmg;

	public GridRoundThunderAtkAffix ()
	{
		isTargetSelf = true;
		isClearByLevel = true;
	}

	public override bool AutoWork ()
	{
		if (!base.AutoWork ()) {
			return false;
		}
		List<Monster> monList = GameData.GetAllMonsters ();
		if (monList.Count > 0 && !isSuspend) {
			int index = Random.Range (0, monList.Count);
			Monster mon = monList [index];
			mon.SetBehaviorState (ActorDebuffState.eForceBeHurted, true);
			int dmg = Mathf.CeilToInt (Hero.GetInstance().GetDamage (EquipSlot.eMainHand) * affectVal);
			mon.BeHurted (dmg, MagicType.eThunder, false, true);
		}
		Debug.Log ("GridRoundPhyDmgAffix trigger!");
		return true;
	}
}
