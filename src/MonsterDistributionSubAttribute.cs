/*
 * Rows of monster_distribution_sub_templete listing the monsters of a distribution template, each
 * marked with an unlock flag. GetMonsterIdList returns the monster ids for one template, filtered
 * by that flag, in row order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The template for the table monster_distribution_sub_templete. 
/// </summary>
[DBTableAttr("monster_distribution_sub_templete")]
public class MonsterDistributionSubAttribute : DbObjectBase<MonsterDistributionSubAttribute> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("main_id")]	public int mainId;
	[DBFieldAttr("monster_id")]	public int monsterId;
	[DBFieldAttr("is_unlock")]	public bool isUnlock;
	
	public MonsterDistributionSubAttribute() {
		
	}

    public static List<int> GetMonsterIdList(int mainId, bool isUnlock)
    {
        List<int> idList = new List<int>();
        List<TripleItem> tripleItemList = new List<TripleItem>();
        tripleItemList.Add(new TripleItem("main_id", "=", mainId.ToString()));
        // The flag is written as 1 or 0 through Convert.ToInt32, matching the stored column.
        tripleItemList.Add(new TripleItem("is_unlock", "=", Convert.ToInt32(isUnlock).ToString()));
        List<MonsterDistributionSubAttribute> attrs = MonsterDistributionSubAttribute.get_ClassWithSelectCondition(tripleItemList, null, false);
        if (attrs != null && attrs.Count > 0)
        {
            foreach (MonsterDistributionSubAttribute attr in attrs)
            {
                idList.Add(attr.monsterId);
            }
        }
        // Always returns a list, which is empty when nothing matches.
        return idList;
    }
}
