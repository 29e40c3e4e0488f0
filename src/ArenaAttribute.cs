/*
 * Arena level row from arena_templete, built on SceneBaseAttribute; lookups find rows by floor and
 * attach that level's monsters from ArenaMonsterGroupAttribute.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[DBTableAttr("arena_templete")]
public class ArenaAttribute : SceneBaseAttribute<ArenaAttribute>
{
    [DBFieldAttr("name")]
    public string name = "arena";


    [DBFieldAttr("name_en")]
    public string nameEn = "arena";


    [DBFieldAttr("deposit")]
    public int deposit;


    [DBFieldAttr("max_common_monster")]
    public int maxCommonMonster;


    [DBFieldAttr("max_elite_monster")]
    public int maxEliteMonster;


    /// <summary>
    /// Not a column: only GetArenaAttrByLvl fills it, from ArenaMonsterGroupAttribute keyed by this
    /// arena's id.
    /// </summary>
    public List<MonsterAttrClone> monsterList;

    public ArenaAttribute()
    {
    }

    /// <summary>
    /// The highest floor_index of the arena levels, 0 when there is none.
    /// </summary>
    public static int GetMaxLevel()
    {
        int maxLevel = 0;
        // Every row is scanned, so row order does not matter; a floor of 0 or below never raises
        // the result.
        List<ArenaAttribute> results = getClassArray(false);
        if (results != null)
        {
            foreach (ArenaAttribute attr in results)
            {
                if (attr.floor > maxLevel)
                {
                    maxLevel = attr.floor;
                }
            }
        }
        return maxLevel;
    }

    public static ArenaAttribute GetArenaAttrByLvl(int curLvl)
    {
        List<ArenaAttribute> results;
        List<TripleItem> filterContent = new List<TripleItem>();
        filterContent.Add(new TripleItem("floor_index", "=", curLvl.ToString()));
        results = get_ClassWithSelectCondition(filterContent, null, false);
        // Null when CommonUtils.IsNotEmpty rejects the result; otherwise only the first matching
        // row is used, even when several share the floor.
        if (!CommonUtils.IsNotEmpty<ArenaAttribute>(results))
        {
            return null;
        }
        results[0].monsterList = ArenaMonsterGroupAttribute.GetMonsterListByArenaId(results[0].id);
        return results[0];
    }
}
