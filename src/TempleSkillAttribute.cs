/*
 * Skill attribute built from a temple entry, copying its type, id, name, detail and round count.
 */
using UnityEngine;

public class TempleSkillAttribute : SkillBaseAttribute
{
	private TempleType type;
	private TempleSkillAttribute() {
		
	}
	public TempleSkillAttribute(TempleAttribute attr): base() {
		this.type = attr.type;
		this.id = attr.id;
		skillName = attr.name;
		skillDetail = attr.detail;
		round = attr.round;
	}
}
