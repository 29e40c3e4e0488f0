/*
 * When the attacked target has died, passes a CommonUtils.IsHit roll on affectVal and is a boss or
 * elite, gives the owner 1 MP. The method always returns true.
 */
using UnityEngine;

//法力恢复
public class HeroManaRestoreSkill : CombatAttackAffixBase
{
	public HeroManaRestoreSkill()
	{
	}

	public override bool AutoWork()
	{
		// base.AutoWork is not called. Because of short-circuiting, the roll happens only for dead
		// targets and the MonsterBase cast comes last.
		if (this.target != null && this.target.state == ActorState.eDied
			&& CommonUtils.IsHit(this.affectVal) && ((MonsterBase)this.target).isBossOrElite)
		{
			this.owner.RestoreMp(1);
		}
		
		Debug.Log("HeroManaRestoreSkill trigger!");
		return true;		
	}
}
