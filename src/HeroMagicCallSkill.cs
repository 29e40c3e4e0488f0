/*
 * Summons a puppet on a random usable grid, makes it the skill's target and removes that grid from
 * the usable list. The skill keeps working until the puppet is missing or dead or the base DoWork
 * fails. At that point the puppet is hidden and removed from the monster list.
 */
using UnityEngine;

public class HeroMagicCallSkill : MultiTargetsSkillBase 
{
	protected Actor puppet;

	public HeroMagicCallSkill()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
	}
	
	public override void SetTarget(Actor actor)
	{
		// With no usable grid, SetTarget returns without setting any target.
		if(!CheckIsUsable())
		{
			return;
		}

		if(!isSelfSkill)
		{
			InitPuppet();
            actor = puppet;
		}

		base.SetTarget(actor);
	}
	
	protected bool CheckIsUsable()
	{
		if(GameData.usableGridList.Count > 0)
		{
			return true;
		}
		
		return false;
	}

	public void InitPuppet()
	{
		int index = UnityEngine.Random.Range(0, GameData.usableGridList.Count);
		Vector2 matrixPos = GameData.usableGridList[index];
		
		puppet = Puppet.GeneratePuppet(MaskGrid.MatrixFit((int)matrixPos.x,(int)matrixPos.y,-2));
		((Hero)parentActor).SetAttrByKeyRule(ref puppet);
		puppet.InitHpByKeyRule();
		
		
		GameData.usableGridList.Remove(matrixPos);
	}
	
	public override bool DoWork()
	{   
		if(!isHaveUsed)
		{
			isHaveUsed = true;
		}
		
		if(puppet == null || puppet.state == ActorState.eDied || !base.DoWork())
		{	
			if(puppet)
			{
				puppet.gameObject.SetActive(false);
				GameData.monsterList.Remove(puppet);
			}
			return false;
		}
		
		return true;
	}
}
