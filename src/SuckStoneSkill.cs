/*
 * Makes a living target drop coins, capped at effectVal, and gives the owner the same amount: 30
 * coins with effectVal 20 moves 20.
 */
using UnityEngine;
public class SuckStoneSkill : PropSkillBase
{
	public SuckStoneSkill():
		base()
	{
	}
	public override bool DoWork ()
	{
		base.DoWork ();
		if (target != null && target.state != ActorState.eDied) {
			int dropAmount = target.CoinAmount;
			if(dropAmount > (int)attr.effectVal) dropAmount = (int)attr.effectVal;
			target.DropCoin(dropAmount, false, true);
			owner.ChangeGoldCoins(dropAmount);
			return true;
		}
		return false;
	}
}
