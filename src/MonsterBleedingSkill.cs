/*
 * MBleedingSkill records the parent's damage on its first DoWork and sets the bleed icon, unless
 * isResumeOnShot is set. On each later DoWork, it takes attr.val times that damage, rounded up,
 * from the target. EndWork clears the icon.
 */
using UnityEngine;

public class MonsterBleedingSkill : MonsterSkillBySkillBase 
{
	public MonsterBleedingSkill()
	{
		isNeedAtk = true;
	}
	
	public override void GenerateSkill()
	{
		skill = MonsterSkillImpBase.AddInst(attr.skillType,typeof(MBleedingSkill));
	}
}

public class MBleedingSkill : MonsterSkillImpBase 
{
	protected int dmgBase;

	public MBleedingSkill()
	{
		isTargetSelf = true;
	}
	
	public override bool DoWork()
	{   				
		if(!base.DoWork())
		{
			return false;
		}

		if(!isHaveUsed && !isResumeOnShot)
		{
			isHaveUsed = true;	

			dmgBase = parentActor.GetDamage(EquipSlot.eUnknow);
			BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eBleed,1);
			
			return true;
		}
		
		if(isResumeOnShot && !isHaveUsed)
		{
			dmgBase = parentActor.GetDamage(EquipSlot.eUnknow);
			isHaveUsed = true;	
		}
		else
		{
			SetEffect(attr.val);
		}
		
		return true;
	}
	
	protected void SetEffect(float rate)
	{
		// Example: dmgBase 40 and rate 0.15 give ceil(6) = 6 HP per call.
		int bleedBase = Mathf.CeilToInt(dmgBase * rate);
		
		targetActor.DecreaseHP(bleedBase, false, true);
	}
	
	public override void EndWork()
	{ 
		base.EndWork();

		BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eBleed,0);
	}	
}
