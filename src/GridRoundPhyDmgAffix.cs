/*
 * Each trigger picks one monster at random from GameData's list and hurts it by the hero's
 * main-hand damage times affectVal; with no monsters or while suspended it deals nothing, yet
 * still logs and returns true.
 */
using System.Collections.Generic;
using UnityEngine;

// 每回合对随机一个怪物造成主手伤害X倍的物理伤害 (GridRoundThunderAtkAffix is its thunder twin)
public class GridRoundPhyDmgAffix : GridRoundAffixBase
{
	// The damage dealt by the last trigger.
	protected int curDmg;

	public GridRoundPhyDmgAffix ()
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
			// The integer Random.Range excludes its upper bound, so the index is 0 to Count - 1.
			int index = Random.Range (0, monList.Count);
			Monster mon = monList [index];
			mon.SetBehaviorState (ActorDebuffState.eForceBeHurted, true);
			// Rounded up: main-hand damage 7 at 1.5 gives 11.
			curDmg = Mathf.CeilToInt (Hero.GetInstance().GetDamage (EquipSlot.eMainHand) * affectVal);
			mon.BeHurted (curDmg);
		}
		Debug.Log ("GridRoundPhyDmgAffix trigger!");
		return true;
	}
}
