/*
 * Serializable skill data that adds a type and an intelligence bonus to the skill base.
 */
using System;

[Serializable]
public class EquipManualSkillAttribute : SkillBaseAttribute
{
    public EquipManualSkillType type;
	public float intelligencePlus;
}
