/*
 * Decides which monsters populate a floor. Templates in monster_distribution_templete cover a
 * floor range and can chain to another template through subTemplete. GetByLevel picks one covering
 * template at random, follows its chain collecting unlocked monster ids from
 * MonsterDistributionSubAttribute, trims that set at random down to the first template's limitNum,
 * and fills GameData.mapMonsters from MonsterDatabase. GetMonsterDistributionMap separately caches
 * every template by id in GameData.eliteMonsterAppearList.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The template for the table monster_distribution_templete. 
/// </summary>
[DBTableAttr("monster_distribution_templete")]
public class MonsterDistributionAttribute : DbObjectBase<MonsterDistributionAttribute> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("sub_templete")]	public int subTemplete;
	[DBFieldAttr("floor_min")]	public int floorMin;
	[DBFieldAttr("floor_max")]	public float floorMax;
	[DBFieldAttr("limit_num")]	public int limitNum;
	
	public MonsterDistributionAttribute() {
		
	}
	
	public static void GetMonsterDistributionMap(){
		// The cache is built only while it is null; later calls return without reloading.
		if (GameData.eliteMonsterAppearList == null){
            GameData.eliteMonsterAppearList = new Dictionary<int, MonsterDistributionAttribute>();
			List<MonsterDistributionAttribute> proxyAttrList = MonsterDistributionAttribute.getClassArray(false);
			foreach (MonsterDistributionAttribute proxy in proxyAttrList){
				// If two rows share an id, the first one seen is kept.
				if (proxy != null && !GameData.eliteMonsterAppearList.ContainsKey(proxy.id)){
					GameData.eliteMonsterAppearList[proxy.id] = proxy;
				}
			}
		}
	}

    public static MonsterDistributionAttribute GetById(int id)
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();
        tripleItemList.Add(new TripleItem("id", "=", id.ToString()));
        List<MonsterDistributionAttribute> attrs = MonsterDistributionAttribute.get_ClassWithSelectCondition(tripleItemList, null, false);
        if (attrs != null && attrs.Count > 0)
            return attrs[0];
        return null;
    }

    public static void GetByLevel(int level)
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();
        tripleItemList.Add(new TripleItem("floor_min", "<=", level.ToString()));
        tripleItemList.Add(new TripleItem("floor_max", ">=", level.ToString()));
        List<MonsterDistributionAttribute> attrs = MonsterDistributionAttribute.get_ClassWithSelectCondition(tripleItemList, null, false);
        MonsterDistributionAttribute root = null;
        if (attrs != null && attrs.Count > 0)
        {
            // Unity's integer Random.Range excludes its upper bound, so the index runs from 0 to
            // Count - 1.
            int index = UnityEngine.Random.Range(0, attrs.Count);
            root = attrs[index];
        }

        if (root != null)
        {
            List<int> totalIdList = new List<int>();
            // The limit is read before the walk because root is reassigned in the loop; only the
            // limit of the randomly chosen starting template applies.
            int limitNum =  root.limitNum;
            while (root != null)
            {
                List<int> list = MonsterDistributionSubAttribute.GetMonsterIdList(root.id, true);
                CommonUtils.AddUnique(totalIdList, list);
                // A subTemplete of 0 ends the chain.
                if (root.subTemplete == 0)
                    break;
                root = MonsterDistributionAttribute.GetById(root.subTemplete);
            }
            // The map is cleared only when a template matched; with no match, the previous map
            // stays as it was.
            GameData.mapMonsters.Clear();
            // With 7 collected ids and a limit of 5, diff is 2 and two random ids are removed,
            // leaving 5; with 4 ids, diff is negative and nothing is removed.
            int diff = totalIdList.Count - limitNum;
            for (int deleteIndex = 0; deleteIndex < diff; deleteIndex++)
            {
                int index = UnityEngine.Random.Range(0, totalIdList.Count);
                totalIdList.RemoveAt(index);
            }
            for (int index = 0; index < totalIdList.Count; index++)
            {
                MonsterAttrClone tempAttr = MonsterDatabase.GetMonsterById(totalIdList[index], true);
                // Ids with no monster in MonsterDatabase are skipped, so the map can hold fewer
                // than limitNum entries.
                if (tempAttr != null)
                    GameData.mapMonsters.Add(tempAttr.id, tempAttr);
            }
          
        }
    }	
}
