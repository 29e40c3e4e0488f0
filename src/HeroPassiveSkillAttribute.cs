/*
 * Maps rows of hero_passive_skill to objects and offers two single-row lookups, one by id through
 * a condition list and one by hero through a raw SQL join with passive_skill_templete. Both return
 * the first matching row, or null when none match.
 */
using System.Collections.Generic;

[DBTableAttr("hero_passive_skill")]
public class HeroPassiveSkillAttribute : DbObjectBase<HeroPassiveSkillAttribute> {
    [DBFieldAttr("id")]	public int id;
    [DBFieldAttr("name")]	public string name;
    [DBFieldAttr("name_en")]	public string nameEn;
    [DBFieldAttr("type")]	public PassiveSkillType type;
    [DBFieldAttr("detail")]	public string detail;
    [DBFieldAttr("detail_en")]	public string detailEn;
    [DBFieldAttr("effect_val")]	public float effect_val;
    [DBFieldAttr("normal_sprite")]	public string  normalSprite;
	[DBFieldAttr("hover_sprite")]	public string  hoverSprite;
	[DBFieldAttr("disable_sprite")]	public string  disableSprite;
	
    public HeroPassiveSkillAttribute () {
		
	}

    public static HeroPassiveSkillAttribute GetById(int id)
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();
        tripleItemList.Add(new TripleItem("id", "=", id.ToString()));
        // Only the first row is used; any further rows with the same id are ignored.
        List<HeroPassiveSkillAttribute> attrs = HeroPassiveSkillAttribute.get_ClassWithSelectCondition(tripleItemList, null, false);
        if (attrs != null && attrs.Count > 0)
            return attrs[0];
        return null;
    }

    public static HeroPassiveSkillAttribute GetByHeroId(int id)
    {
        // The hero id is formatted straight into the SQL text, and the inner join drops hero rows
        // whose skill_id has no matching template row.
        string sqlStr = string.Format("SELECT * FROM hero_passive_skill INNER JOIN passive_skill_templete ON hero_passive_skill.skill_id = passive_skill_templete.id WHERE hero_id = {0}", id);
        List<HeroPassiveSkillAttribute> attrs = HeroPassiveSkillAttribute.get_ClassWithSelectSql(sqlStr);
        if (attrs != null && attrs.Count > 0)
            return attrs[0];
        return null;
    }
}
