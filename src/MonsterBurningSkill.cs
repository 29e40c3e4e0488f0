/*
 * Builds the burning skill by adding an MBurningingSkill instance keyed by the configured skill
 * type.
 */
using UnityEngine;

public class MonsterBurningSkill : MonsterSkillBySkillBase 
{
	public MonsterBurningSkill()
	{
		isNeedAtk = true;
	}
	
	public override void GenerateSkill()
	{
		skill = MonsterSkillImpBase.AddInst(attr.skillType,typeof(MBurningingSkill));
	}
}
