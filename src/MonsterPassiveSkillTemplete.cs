/*
 * Maps the monster_passive_skill_templete table: a passive skill's name and description in Chinese
 * and English, plus its type. Set2SkillAttr copies the template into a
 * MonsterPassiveSkillAttribute through reflection.
 */
using UnityEngine;
using System.Reflection;
using System;

[Serializable]
[DBTableAttr("monster_passive_skill_templete")]
public class MonsterPassiveSkillTemplete : DbObjectBase<MonsterPassiveSkillTemplete> {
	//技能ID
	[DBFieldAttr("id")]
	public int id;

	//技能名称
	[DBFieldAttr("name")]
	public string affixName;
    //技能名称
    [DBFieldAttr("name_en")]
    public string affixNameEn;

	//技能说明
	[DBFieldAttr("detail")]
	public string affixDetail;
    //技能说明
    [DBFieldAttr("detail_en")]
    public string affixDetailEn;

    //词缀类型
    [DBFieldAttr("type")]
    public MonsterPassiveSkillType type;

    public void Set2SkillAttr(MonsterPassiveSkillAttribute skill) {
        // The field list comes from the target type, public instance and static, so the attribute
        // class decides which fields are handed to CopyFields.
        FieldInfo[] fieldArr = skill.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);

        CommonUtils.CopyFields(fieldArr, null
            , skill, this);
    }
					
}
