/*
 * Link rows from arena_monster_templete pairing an arena id with a monster id;
 * GetMonsterListByArenaId turns them into loaded MonsterAttrClone objects.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[DBTableAttr("arena_monster_templete")]
public class ArenaMonsterGroupAttribute : DbObjectBase<ArenaMonsterGroupAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("arena_id")]
    public int arenaId;

    [DBFieldAttr("monster_id")]
    public int monsterId;

    public ArenaMonsterGroupAttribute()
    {
    }

    public static List<MonsterAttrClone> GetMonsterListByArenaId(int arenaId)
    {
        List<ArenaMonsterGroupAttribute> results;
        List<MonsterAttrClone> rtnResults;
        MonsterAttrClone tempM;
        List<TripleItem> filterContent = new List<TripleItem>();
        filterContent.Add(new TripleItem("arena_id", "=", arenaId.ToString()));
        results = get_ClassWithSelectCondition(filterContent, null, false);
        // A null query result gives null, while rows that resolve to no monsters give an empty
        // list.
        if (results != null)
        {
            rtnResults = new List<MonsterAttrClone>();
            foreach (ArenaMonsterGroupAttribute group in results)
            {
                // Each row yields its own clone, so a monster id listed twice appears twice; ids
                // for which GetMonsterById returns null are skipped.
                tempM = MonsterAttrClone.GetMonsterById(group.monsterId, true);
                if (tempM != null)
                {
                    rtnResults.Add(tempM);
                }
            }
            return rtnResults; 
        }
        else
        {
            return null;
        }
    }
}
