/*
 * Reads monster_affix links, which tie a monster and a level type to affix ids, and turns each
 * linked MonsterAffixTemplete into a localized MonsterAffixAttribute whose min and max both equal
 * the template's effectVal.
 */
using System.Collections.Generic;

/// <summary>
/// The template for the table monster_affix. 
/// </summary>
[DBTableAttr("monster_affix")]
public class MonsterAffixBindTemplete : DbObjectBase<MonsterAffixBindTemplete> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("monster_id")]	public int monsterId;
    [DBFieldAttr("affix_id")] public int affixId;
    [DBFieldAttr("level_type")] public MonsterLevelType levelType;
	
	public MonsterAffixBindTemplete() {
		
	}

    public static List<MonsterAffixAttribute> GetAffixList(int monsterId, MonsterLevelType lvlType)
    {
        List<TripleItem> tripleList = new List<TripleItem>();
        tripleList.Add(new TripleItem("monster_id", "=", monsterId.ToString()));
        // The level type is matched by its enum name from ToString, so the same monster can have
        // different affixes for each level type.
        tripleList.Add(new TripleItem("level_type", "=", lvlType.ToString()));
        List<MonsterAffixBindTemplete> attrList = MonsterAffixBindTemplete.get_ClassWithSelectCondition(tripleList, null, false);
        List<MonsterAffixAttribute> affixList = new List<MonsterAffixAttribute>();
        if (attrList != null)
        {
            foreach (MonsterAffixBindTemplete attr in attrList)
            {
                MonsterAffixTemplete templete = MonsterAffixTemplete.getClassWithId(attr.affixId, false);
                // Links to a missing template are skipped; the list is empty, not null, when
                // nothing matches.
                if (templete != null)
                {
                    if (!GameData.forceChinese)
                    {
                        templete.affixName = templete.affixNameEn;
                        templete.affixDetail = templete.affixDetailEn;
                    }
                    MonsterAffixAttribute affix = new MonsterAffixAttribute();
                    templete.Set2AffixAttr(affix);
                    // A single effect value fills both ends of the range; an effectVal of 5 gives
                    // minVal = maxVal = 5.
                    affix.maxVal = affix.minVal = templete.effectVal;

                    affixList.Add(affix);
                }
            }
        }
        return affixList;
    }
}
