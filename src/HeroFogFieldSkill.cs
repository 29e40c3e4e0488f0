/*
 * On Init, the first unused DoWork waits one frame through a coroutine on the parent actor, then
 * takes 500 HP from the monster returned by GameData.GetNecareMonster.
 */
using UnityEngine;
using System.Collections;

public class HeroFogFieldSkill : SkillBase 
{
	public HeroFogFieldSkill()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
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
			if(CheckIsNotUsed() && !isHaveUsed)
			{
				isHaveUsed = true;
				parentActor.StartCoroutine(DelayMethod());
			}
		
		return base.DoWork();
	}

	IEnumerator DelayMethod()
	{
		yield return null;
		
		GameData.GetNecareMonster().DecreaseHP(500);
	}
}
