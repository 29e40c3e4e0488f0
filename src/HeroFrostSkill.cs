/*
 * A debuff that holds a monster target in stun, under the frost state, from Init until EndWork
 * clears both. DoWork marks the skill used whenever the base call succeeds.
 */
using UnityEngine;

public class HeroFrostSkill : MultiTargetsSkillBase 
{
	public HeroFrostSkill()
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
		
		isHaveUsed = true;
		return true;
	}
	
	protected override bool Init()
	{
		if(!base.Init())
        {
            return false;
        }

		// The target must be a Monster, because the result of the as cast is used without a null
		// check.
		Monster monster = targetActor as Monster;

		// The stun is set without its icon, and the frost icon is shown instead.
		monster.SetBehaviorState(ActorDebuffState.eStun,false);
		monster.SetStateWith(true,ActorDebuffState.eFrost);

		return true;
	}
	
	public override void EndWork()
	{   
		base.EndWork();

		Monster monster = targetActor as Monster;

		monster.ResetBehaviorState(ActorDebuffState.eStun);
		monster.SetStateWith(false,ActorDebuffState.eFrost);
	}
}
