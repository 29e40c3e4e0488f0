/*
 * Loads monster data for the game. The Cache methods rebuild GameData collections of regular,
 * elite and boss monsters and monster affixes from their template classes. The single-value
 * lookups pass straight through to those classes. The monster book lives in the SQLite table
 * monster_book through DbManager, one monster_id per recorded monster. FrontLevelActivatedMonster
 * joins a floor's distribution records with the monster lookup.
 */
using CdEngine;
using Mono.Data.Sqlite;
using System.Collections.Generic;
/*
 * 数据库操作科目: monster
 */
public class MonsterDatabase
{
    public MonsterDatabase()
    {
    }

    // 怪物数据 按照类型缓存 
    public static bool CacheAllMonsters()
    {
        // Clearing first lets the cache be rebuilt at any time; entries are keyed by monster id.
        GameData.monsterMap.Clear();
        List<MonsterAttrClone> list = MonsterAttrClone.GetAllMonsterList();
        foreach (MonsterAttrClone attr in list)
        {
            GameData.monsterMap.Add(attr.id, attr);
        }
        return true;
    }

    public static MonsterAttrClone GetMonsterById(int monsterId, bool isCopy)
    {
        return MonsterAttrClone.GetMonsterById(monsterId, isCopy);
    }

    //************************************************
    // 精英怪物的缓存和数据库操作
    //************************************************
    public static bool CacheAllEliteMonsters()
    {
        // Same clear-then-fill rebuild for elite monsters, keyed by id.
        GameData.EliteMonsterDict.Clear();
        List<MonsterAttrClone> list = EliteMonsterAttrClone.GetEliteMonsterList(true);
        foreach (MonsterAttrClone attr in list)
        {
            GameData.EliteMonsterDict.Add(attr.id, attr);
        }
        return true;
    }

    public static List<MonsterAttrClone> GetEliteMonsterList(int floorNum)
    {
        return EliteMonsterAttrClone.GetEliteMonsterListByFloor(floorNum);
    }

    // boss的操作
    // boss怪物数据 按照楼层缓存
    public static bool CacheAllBossMonsters()
    {
        // Boss monsters are keyed by id as well.
        GameData.BossMonsterDict.Clear();
        List<BossMonsterAttrClone> list = BossMonsterAttrClone.GetAllMonsterList();
        foreach (BossMonsterAttrClone attr in list)
        {
            GameData.BossMonsterDict.Add(attr.id, attr);
        }
        return true;
    }

    // 根据怪物的类型获取怪物
    public static List<MonsterAttrClone> GetMonstersByType(MonsterType type)
    {
        return MonsterAttrClone.GetAllMonsterListByType(type);
    }

    public static List<BossMonsterAttrClone> GetBossMonsterByFloorNum(int floorNum)
    {
        return BossMonsterAttrClone.GetMonsterListByFloor(floorNum);
    }

    // 前缀
    public static bool CacheMonsterAffixAttribute()
    {
        // The affix list is emptied and refilled in template order, so repeated calls do not
        // accumulate entries.
        GameData.monsterAffixList.Clear();
        List<MonsterAffixAttribute> affixList = MonsterAffixTemplete.GetAllAffixList();
        foreach (MonsterAffixAttribute attr in affixList)
        {
            GameData.monsterAffixList.Add(attr);
        }
        return true;
    }

    // 怪洞数据 按照楼层获取
    public static SceneMonsterAttribute GetSceneMonsterByFloorNum(int floorNum, bool isCopy)
    {
        return SceneMosnterTemplete.GetByFloor(floorNum);
    }

    public static List<MonsterAffixAttribute> GetRandomAffixForElite(int num = 1)
    {
        return EliteMonsterAffixTemplete.GetRandomAffixList(num);
    }
    // 怪物簿

    /*
     * 检查当前输入文本对应的怪物是否已经被记录在怪物簿中
     * @param tarId
     */
    public static bool CheckMonsterIsInMonsterBook(int tarId)
    {
        string sqlValue = string.Format("SELECT * FROM monster_book WHERE monster_id = {0}", tarId);
        SqliteDataReader reader = DbManager.GetInstance().ExecuteQuery(sqlValue);

        // Any matching row means the monster is recorded; the reader is closed on both paths.
        if (!reader.HasRows)
        {
            reader.Close();
            return false;
        }

        reader.Close();
        return true;
    }
    /*
     * 向数据库中插入该怪物的信息
     * @param tarId
     */
    public static bool InsertToMonsterBookTable(int tarId)
    {
        string[] nameArray = { "monster_id" };
        string[] valueArray = { tarId.ToString() };
        SqliteDataReader reader = DbManager.GetInstance().InsertIntoSpecific("monster_book", nameArray, valueArray);

        // Success means the insert changed at least one row. Whether the monster is already
        // present is not checked here; CheckMonsterIsInMonsterBook answers that.
        if (reader.RecordsAffected == 0)
        {
            reader.Close();
            return false;
        }
        else
        {
            reader.Close();
            return true;
        }
    }

    /*
     * 怪物簿中已记录的怪物id
     */
    public static List<int> QueryMonsterPatibleList()
    {
        // Reads every monster_book row; an empty table gives an empty list.
        List<int> idList = new List<int>();
        SqliteDataReader reader = DbManager.GetInstance().SelectAll("monster_book");
        while (reader.Read())
        {
            idList.Add(System.Convert.ToInt32(reader["monster_id"]));
        }
        reader.Close();
        return idList;
    }

    // 本层的怪物：覆盖该层的每条分布记录中已解锁的怪物
    public static List<MonsterAttrClone> FrontLevelActivatedMonster(int floorNum, bool isCopy)
    {
        // A distribution record covers the floor when floor_min ≤ floor ≤ floor_max, so floor 3
        // matches a record for 1–5 but not one for 4–8. Each matching record's monster ids are
        // looked up, and ids with no monster are skipped. A monster listed under two matching
        // records is added twice.
        List<MonsterAttrClone> list = new List<MonsterAttrClone>();
        List<TripleItem> tripleItemList = new List<TripleItem>();
        tripleItemList.Add(new TripleItem("floor_min", "<=", floorNum.ToString()));
        tripleItemList.Add(new TripleItem("floor_max", ">=", floorNum.ToString()));
        List<MonsterDistributionAttribute> attrs = MonsterDistributionAttribute.get_ClassWithSelectCondition(tripleItemList);
        if (attrs != null)
        {
            foreach (MonsterDistributionAttribute attr in attrs)
            {
                foreach (int monsterId in MonsterDistributionSubAttribute.GetMonsterIdList(attr.id, true))
                {
                    MonsterAttrClone monster = GetMonsterById(monsterId, isCopy);
                    if (monster != null)
                    {
                        list.Add(monster);
                    }
                }
            }
        }
        return list;
    }

    // 精英怪物的前缀来自monster_elite_affix_templete，其他的来自monster_affix_templete
    public static List<MonsterAffixAttribute> GetAffixListByType(MonsterAffixAttributeType type)
    {
        // Elite affixes come from the elite affix template; every other type uses the regular
        // monster affix template.
        if (type == MonsterAffixAttributeType.eElite)
        {
            return EliteMonsterAffixTemplete.GetAllAffixList();
        }
        return MonsterAffixTemplete.GetAllAffixList();
    }

    public static void InitMonsterBookInfoFromDb()
    {
        SqliteDataReader reader = DbManager.GetInstance().SelectAll("monster_book");
        reader.Close();
    }
}
