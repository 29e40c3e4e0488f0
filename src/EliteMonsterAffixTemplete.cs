/*
 * Loads elite monster affix rows from the monster_elite_affix_templete table and turns each into a
 * MonsterAffixAttribute for game use. Both list builders follow the same path: fetch template
 * rows, replace the name and detail with the English columns unless GameData.forceChinese is set,
 * copy the template into a fresh attribute through Set2AffixAttr, then pin the attribute's value
 * range to the single effectVal. One builder takes every row, the other a random subset of a
 * requested size.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The template for the table monster_elite_affix_templete. 
/// </summary>
[Serializable]
[DBTableAttr("monster_elite_affix_templete")]
public class EliteMonsterAffixTemplete : DbObjectBase<EliteMonsterAffixTemplete> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("level")]	public int level;
	[DBFieldAttr("name")]	public string  affixName;
	[DBFieldAttr("name_en")]	public string  affixNameEn;
	[DBFieldAttr("detail")]	public string  affixDetail;
	[DBFieldAttr("detail_en")]	public string  affixDetailEn;
	[DBFieldAttr("type")]	public MonsterAffixType type;
	[DBFieldAttr("effect_val")]	public float effectVal;
	
	
	public EliteMonsterAffixTemplete() {
	
	}
	
	/// <summary>
	/// The field list comes from the attribute's type, not this template's, and is passed with the
	/// attribute and this template to CommonUtils.CopyFields; private fields declared only in a
	/// base class of the attribute are not returned by GetFields and so are not in that list.
	/// </summary>
	public void Set2AffixAttr(MonsterAffixAttribute affix){
		FieldInfo[] fields = affix.GetType().GetFields(BindingFlags.Public|	BindingFlags.NonPublic|BindingFlags.Instance); 
		CommonUtils.CopyFields(fields, null, affix, this);	
	}

    public static List<MonsterAffixAttribute> GetAllAffixList()
    {
        List<EliteMonsterAffixTemplete> templeteList = EliteMonsterAffixTemplete.getClassArray(false);
        List<MonsterAffixAttribute> affixList = new List<MonsterAffixAttribute>();
        if (templeteList != null)
        {
            foreach (EliteMonsterAffixTemplete templete in templeteList)
            {
                // The swap writes into the template object itself before the copy, so the
                // attribute receives whichever language ends up in affixName and affixDetail.
                if (!GameData.forceChinese)
                {
                    templete.affixName = templete.affixNameEn;
                    templete.affixDetail = templete.affixDetailEn;
                }
                MonsterAffixAttribute affix = new MonsterAffixAttribute();
                templete.Set2AffixAttr(affix);
                // Min and max are both set to effectVal, so the affix has no spread; an effectVal
                // of 0.2 gives minVal = maxVal = 0.2.
                affix.maxVal = affix.minVal = templete.effectVal;

                affixList.Add(affix);
            }
        }
        // Returns an empty list, not null, when the query yields nothing.
        return affixList;
    }

    public static List<MonsterAffixAttribute> GetRandomAffixList(int count)
    {
        // The database orders rows randomly and keeps the first count of them; with count 3 and
        // ten rows, three different rows come back, and with fewer rows than count, all of them
        // do.
        string sqlStr = string.Format("SELECT * FROM {0} ORDER BY RANDOM() LIMIT {1}", EliteMonsterAffixTemplete.get_tableName(), count);
        List<EliteMonsterAffixTemplete> templeteList = EliteMonsterAffixTemplete.get_ClassWithSelectSql(sqlStr);
        List<MonsterAffixAttribute> affixList = new List<MonsterAffixAttribute>();
        if (templeteList != null)
        {
            foreach (EliteMonsterAffixTemplete templete in templeteList)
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

}
