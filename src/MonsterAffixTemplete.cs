/*
 * Template rows of monster_affix_templete for ordinary monster affixes, each turned into a
 * MonsterAffixAttribute on request. Each lookup fetches rows, swaps in the English name and detail
 * unless GameData.forceChinese is set, copies the template through Set2AffixAttr, and fixes minVal
 * and maxVal to effectVal. GetAllAffixList covers every row, and GetAffixByType returns the first
 * row of one type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The template for the table monster_affix_templete. 
/// </summary>
[Serializable]
[DBTableAttr("monster_affix_templete")]
public class MonsterAffixTemplete : DbObjectBase<MonsterAffixTemplete> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("level")]	public int level;
	[DBFieldAttr("name")]	public string  affixName;
	[DBFieldAttr("name_en")]	public string  affixNameEn;
	[DBFieldAttr("detail")]	public string  affixDetail;
	[DBFieldAttr("detail_en")]	public string  affixDetailEn;
	[DBFieldAttr("type")]	public MonsterAffixType type;
	[DBFieldAttr("effect_val")]	public float effectVal;
    /// <summary>
    /// Shares its name with the specialSpriteName field declared on MonsterAffixAttribute.
    /// </summary>
    [DBFieldAttr("special_sprite")] public string specialSpriteName;
	
	public MonsterAffixTemplete() {
	
	}
	

	public void Set2AffixAttr(MonsterAffixAttribute affix){
		// The field list is read from the attribute's runtime type and passed, with the attribute
		// and this template, to CommonUtils.CopyFields.
		FieldInfo[] fields = affix.GetType().GetFields(BindingFlags.Public|	BindingFlags.NonPublic|BindingFlags.Instance); 
		CommonUtils.CopyFields(fields, null, affix, this);	
	}

    public static List<MonsterAffixAttribute> GetAllAffixList()
    {
        List<MonsterAffixTemplete> templeteList = MonsterAffixTemplete.getClassArray(false);
        List<MonsterAffixAttribute> affixList = new List<MonsterAffixAttribute>();
        if (templeteList != null)
        {
            foreach (MonsterAffixTemplete templete in templeteList)
            {
                if (!GameData.forceChinese)
                {
                    templete.affixName = templete.affixNameEn;
                    templete.affixDetail = templete.affixDetailEn;
                }
                MonsterAffixAttribute affix = new MonsterAffixAttribute();
                templete.Set2AffixAttr(affix);
                affix.maxVal = affix.minVal = templete.effectVal;

                affixList.Add(affix);
            }
        }
        return affixList;
    }

    public static MonsterAffixAttribute GetAffixByType(MonsterAffixType type)
    {
        List<TripleItem> tripleList = new List<TripleItem>();
        // The type is matched by its enum name from ToString, not by its number.
        tripleList.Add(new TripleItem("type", "=", type.ToString()));
        List<MonsterAffixTemplete> templeteList = MonsterAffixTemplete.get_ClassWithSelectCondition(tripleList, null, false);
        // When several rows share a type, only the first is used; null is returned when none
        // match.
        if (templeteList != null && templeteList.Count > 0)
        {
            MonsterAffixTemplete templete = templeteList[0];
            if (!GameData.forceChinese)
            {
                templete.affixName = templete.affixNameEn;
                templete.affixDetail = templete.affixDetailEn;
            }
            MonsterAffixAttribute affix = new MonsterAffixAttribute();
            templete.Set2AffixAttr(affix);
            // Both bounds take effectVal, so this affix always has a fixed value.
            affix.maxVal = affix.minVal = templete.effectVal;

            return affix;
        }
        return null;
    }
	
}
