/*
 * MonsterArmorSunderSkill creates an MArmorSunderSkill through MonsterSkillImpBase.AddInst, keyed
 * by skill type. On its first DoWork, that skill sets the target's armor rate to attr.val and
 * plays the shield-broken effect.
 */
using UnityEngine;

public class MonsterArmorSunderSkill : MonsterSkillBySkillBase 
{
	public MonsterArmorSunderSkill()
	{
		isNeedAtk = true;
	}
	
	public override void GenerateSkill()
	{
		skill = MonsterSkillImpBase.AddInst(attr.skillType,typeof(MArmorSunderSkill));
	}
}

public class MArmorSunderSkill : MonsterSkillImpBase 
{
	public MArmorSunderSkill()
	{
		isTargetSelf = true;
		isSkillEnabled = true;
	}
	
	public override bool DoWork()
	{   				
		if(!base.DoWork())
		{
			return false;
		}

		// With isResumeOnShot set, the first call only marks the skill used and leaves armor
		// unchanged.
		if(!isHaveUsed && !isResumeOnShot)
		{
			isHaveUsed = true;	
			
			SetEffect(attr.val);

			SkillFxManager.PlayShieldBroken();
			return true;
		}

		if(isResumeOnShot && !isHaveUsed)
		{
			isHaveUsed = true;	
		}
		
		return true;
	}
	
	public override void EndWork()
	{}		
	
	protected void SetEffect(float val)
	{		
		targetActor.SetArmorRate(val);
		Debug.Log("ArmorSunderSkill trigger!");
	}
}
