/*
 * A monster skill whose effect is an HpDecAffix created by GenerateAffix.
 */
using UnityEngine;

public class MonsterHpDecSkill : MonsterSkillByAffixBase
{
    public MonsterHpDecSkill()
	{
	}
	public override void GenerateAffix()
	{
        affixSkill = new HpDecAffix();
	}
}
