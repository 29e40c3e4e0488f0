/*
 * A life-steal buff. Its first successful DoWork sets the static isInSuckSkill flag and the buff
 * icon. Every successful DoWork sets eHitCall on the parent actor and, while it has a
 * beAttackActor, restores HP equal to a positive LastAttackDmg rounded up. EndWork clears the flag
 * and the icon.
 */
using UnityEngine;

public class HeroSuckSkill : SkillBase 
{
	public static bool isInSuckSkill;

	public HeroSuckSkill()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
		buffType = BuffType.eBuff;
	}
	
	protected override bool Init()
	{
		if(!base.Init())
        {
            return false;
        }

		DoWork();

		return true;
	}
	
	public override bool DoWork()
	{
		if(!base.DoWork())
		{
			return false;
		}

		if(!isHaveUsed)
		{
			isHaveUsed = true;
	
			isInSuckSkill = true;

			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSuckAttack,1);
		}

		parentActor.SetBehaviorState(ActorBuffState.eHitCall);

		if(parentActor.beAttackActor != null)
		{
			int curCheckIntervalHurt = Mathf.CeilToInt((float)parentActor.LastAttackDmg);
			if(curCheckIntervalHurt > 0)
			{
				parentActor.RestoreHp(curCheckIntervalHurt);
			}
		}

		return true;
	}
	
	public override void EndWork()
	{   
		isInSuckSkill = false;

		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSuckAttack,0);
	}
	
}
