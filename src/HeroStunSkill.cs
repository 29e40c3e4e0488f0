/*
 * Stuns a monster target in Init and marks the skill used at once. EndWork runs the base EndWork
 * first, then clears the stun.
 */
using UnityEngine;

public class HeroStunSkill : MultiTargetsSkillBase 
{	
	public HeroStunSkill()
	{
		this.buffType = BuffType.eDebuff;
		isSkillEnabled = true;
	}
	
	public override bool DoWork()
	{   
		if(!base.DoWork())
		{
			return false;
		}

		return true;
	}

	protected override bool Init()
	{
		if(!base.Init())
        {
            return false;
        }

		// The target must be a Monster, since the as cast is used without a null check.
		Monster monster = targetActor as Monster;

		monster.SetBehaviorState(ActorDebuffState.eStun, true);
		isHaveUsed = true;

		return true;
	}
	
	public override void EndWork()
	{   
		base.EndWork();
		
		Monster monster = targetActor as Monster;

		monster.ResetBehaviorState(ActorDebuffState.eStun);
	}	
	
}
