/*
 * Runtime monster passive skill that adds its MonsterPassiveSkillType to SkillBaseAttribute.
 */
using System;

[Serializable]
public class MonsterPassiveSkillAttribute :SkillBaseAttribute {
	
	public MonsterPassiveSkillType skillType;
    public MonsterPassiveSkillAttribute() { }
	
}
