/*
 * Template rows from skill_templete that describe hero skills, with costs, sprites, stat
 * requirements and a default flag. The lookups fetch template rows, replace name and detail with
 * their English columns unless GameData.forceChinese is set, and then copy each template into a
 * new HeroSkillAttribute through Set2SkillAttr. One lookup returns a single skill by type, the
 * other every skill not marked as default.
 */
using System.Collections.Generic;
using System.Reflection;

[DBTableAttr("skill_templete")]
public class HeroSkillTemplete : SkillAttributeBase<HeroSkillTemplete> {
	[DBFieldAttr("type")]	public SkillType skillType;
    [DBFieldAttr("mp_cost")]	public int mpCost;

	[DBFieldAttr("normal_sprite")]	public string  normalSprite;
	[DBFieldAttr("hover_sprite")]	public string  hoverSprite;
	[DBFieldAttr("disable_sprite")]	public string  disableSprite;
	
	[DBFieldAttr("round")]	public int round;
	
	[DBFieldAttr("req_strength")]	public int reqStrength;
    [DBFieldAttr("req_dex")]	public int reqDex;
    [DBFieldAttr("req_intelligence")]	public int reqIntelligence;
    [DBFieldAttr("req_stamina")]	public int reqStamina;

    /// <summary>
    /// Rows with is_default 0 are the ones GetLearnableSkillList returns.
    /// </summary>
    [DBFieldAttr("is_default")]	public bool isDefault;
    [DBFieldAttr("learn_cost")]	public int learnCost;

	
	public HeroSkillTemplete() {
		
	}
	
	public void Set2SkillAttr(HeroSkillAttribute attr){
		// The field list is taken from the attribute's runtime type and handed, with the attribute
		// and this template, to CommonUtils.CopyFields.
		FieldInfo[] fields = attr.GetType().GetFields(BindingFlags.Public|	BindingFlags.NonPublic|BindingFlags.Instance); 
		CommonUtils.CopyFields(fields, null, attr, this);	
	}
	
	public static HeroSkillAttribute GetSkillByType(SkillType type)
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();
        // The condition value is the enum member's name as produced by ToString, not its numeric
        // value.
        tripleItemList.Add(new TripleItem("type", "=", type.ToString()));
        List<HeroSkillTemplete> templete = HeroSkillTemplete.get_ClassWithSelectCondition(tripleItemList, null, false);
        if (!CommonUtils.IsNotEmpty(templete))
            return null;
        // Only the first matching template is used when several share a type.
        HeroSkillTemplete skillTemplete = templete[0];
        // The localization swap must come before Set2SkillAttr, because it edits the template that
        // the copy reads.
        if (!GameData.forceChinese)
        {
            skillTemplete.skillName = skillTemplete.skillNameEn;
            skillTemplete.skillDetail = skillTemplete.skillDetailEn;
        }
        HeroSkillAttribute skill = new HeroSkillAttribute();
        skillTemplete.Set2SkillAttr(skill);
        return skill;
	
	}

    public static List<HeroSkillAttribute> GetLearnableSkillList()
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();
        tripleItemList.Add(new TripleItem("is_default", "=", "0"));
        List<HeroSkillTemplete> templete = HeroSkillTemplete.get_ClassWithSelectCondition(tripleItemList, null, false);
        List<HeroSkillAttribute> skillList = new List<HeroSkillAttribute>();
        // Returns an empty list rather than null when the query returns null or finds nothing.
        if (templete != null)
        {
            foreach (HeroSkillTemplete skillTemplete in templete)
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
        return skillList;
    }
	
}
