/*
 * Reads the hero_skill table, which links a hero id to skill ids, and expands those links into
 * localized HeroSkillAttribute objects through HeroSkillTemplete.
 */
using System.Collections.Generic;

[DBTableAttr("hero_skill")]
public class HeroSkillBindTemplete : DbObjectBase<HeroSkillBindTemplete> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("hero_id")]	public int heroId;
	[DBFieldAttr("skill_id")]	public int skillId;
	
	public HeroSkillBindTemplete() {
		
	}

    public static List<HeroSkillAttribute> GetDefaultSkillList(int heroId)
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();
        tripleItemList.Add(new TripleItem("hero_id", "=", heroId.ToString()));
        // The result order follows the order of the binding rows returned for this hero.
        List<HeroSkillBindTemplete> templeteList = HeroSkillBindTemplete.get_ClassWithSelectCondition(tripleItemList, null, false);
        List<HeroSkillAttribute> skillList = new List<HeroSkillAttribute>();
        if (templeteList != null)
        {
            foreach (HeroSkillBindTemplete templete in templeteList)
            {
                HeroSkillTemplete skillTemplete = HeroSkillTemplete.getClassWithId(templete.skillId, false);
                // A binding whose skill_id has no template row is skipped, so the list can be
                // shorter than the number of bindings; with no bindings it is empty, never null.
                if (skillTemplete != null)
                {
                    if (!GameData.forceChinese)
                    {
                        skillTemplete.skillName = skillTemplete.skillNameEn;
                        skillTemplete.skillDetail = skillTemplete.skillDetailEn;
                    }
                    HeroSkillAttribute skill = new HeroSkillAttribute();
                    skillTemplete.Set2SkillAttr(skill);
                    skillList.Add(skill);
                }
            }
        }
        return skillList;
    }

	
}
