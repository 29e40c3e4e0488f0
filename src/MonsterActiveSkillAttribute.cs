/*
 * Runtime monster active skill carrying a trigger rate, trigger text, a count limit and a sprite
 * name.
 */
using System;

[Serializable]
public class MonsterActiveSkillAttribute : SkillBaseAttribute {

	public MonsterActiveSkillType skillType;
	
	public float triggerRate;
	public string  triggerDetail = "active trigger";
	
	public int maxCount = 1;
	public string  specialSpriteName = string.Empty;

    public MonsterActiveSkillAttribute() { }
}
