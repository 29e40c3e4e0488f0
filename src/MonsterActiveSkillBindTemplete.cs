/*
 * Reads monster_active_skill links, which bind a monster and a level type to active skill ids, and
 * expands them into MonsterActiveSkillAttribute objects. Each linked MonsterActiveSkillTemplete is
 * localized unless GameData.forceChinese is set, copied through Set2SkillAttr, and then given its
 * effect value.
 */
using System.Collections.Generic;

/// <summary>
/// The template for the table monster_active_skill. 
/// </summary>
[DBTableAttr("monster_active_skill")]
public class MonsterActiveSkillBindTemplete : DbObjectBase<MonsterActiveSkillBindTemplete> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("monster_id")]	public int monsterId;
	[DBFieldAttr("active_skill_id")]	public int skillId;
    [DBFieldAttr("level_type")] public MonsterLevelType levelType;
	
    public MonsterActiveSkillBindTemplete() { }

    public static List<MonsterActiveSkillAttribute> GetMonsterActiveSkillList(int monsterId, MonsterLevelType levelType)
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();
        tripleItemList.Add(new TripleItem("monster_id", "=", monsterId.ToString()));
        // The level type is matched by its enum name from ToString, so one monster can carry
        // different skills for each level type.
        tripleItemList.Add(new TripleItem("level_type", "=", levelType.ToString()));
        List<MonsterActiveSkillBindTemplete> templeteList = MonsterActiveSkillBindTemplete.get_ClassWithSelectCondition(tripleItemList, null, false);
        List<MonsterActiveSkillAttribute> skillAttrList = new List<MonsterActiveSkillAttribute>();
        if (templeteList != null)
        {
            foreach (MonsterActiveSkillBindTemplete templete in templeteList)
            {
                MonsterActiveSkillTemplete skillTemplete = MonsterActiveSkillTemplete.getClassWithId(templete.skillId, false);
                // Links that point to a missing template are skipped; the result is an empty list,
                // not null, when nothing matches.
                if (skillTemplete != null)
                {
                    if (!GameData.forceChinese)
                    {
                        skillTemplete.skillName = skillTemplete.skillNameEn;
                        skillTemplete.skillDetail = skillTemplete.skillDetailEn;
                    }
                    MonsterActiveSkillAttribute skillAttr = new MonsterActiveSkillAttribute();
                    skillTemplete.Set2SkillAttr(skillAttr);
                    // val is assigned after the copy, so it always ends up equal to the template's
                    // effectVal.
                    skillAttr.val = skillTemplete.effectVal;
                    skillAttrList.Add(skillAttr);
                }
            }
        }
        return skillAttrList;
    }
}
