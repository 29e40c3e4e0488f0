/*
 * Experience table of the hero. Each row gives a level and its experience band. The three lookups
 * query by experience or by level and return 0 when no row matches.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("hero_level")]
public class HeroLevelAttribute : DbObjectBase<HeroLevelAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("level")]
    public int level;

    [DBFieldAttr("min_exp")]
    public int minExp;

    [DBFieldAttr("max_exp")]
    public int maxExp;

    public HeroLevelAttribute()
    {
    }

    public static int GetLevelByExp(int exp)
    {
        List<TripleItem> query = new List<TripleItem>();
        // The band is half-open, with min_exp inclusive and max_exp exclusive. With level 1 at
        // 0–100 and level 2 at 100–250, exp 100 gives level 2.
        query.Add(new TripleItem("min_exp", "<=", exp.ToString()));
        query.Add(new TripleItem("max_exp", ">", exp.ToString()));

        List<HeroLevelAttribute> heroLvlList = get_ClassWithSelectCondition(query) as List<HeroLevelAttribute>;
        if (heroLvlList != null && heroLvlList.Count > 0)
        {
            // If bands overlap, only the first returned row counts.
            return heroLvlList[0].level;
        }

        // 0 comes back when no band contains exp, for example exp beyond the last max_exp.
        return 0;
    }

    public static int GetMinExpByLevel(int level)
    {
        List<TripleItem> query = new List<TripleItem>();
        query.Add(new TripleItem("level", "=", level.ToString()));

        List<HeroLevelAttribute> heroLvlList = get_ClassWithSelectCondition(query) as List<HeroLevelAttribute>;
        if (heroLvlList != null && heroLvlList.Count > 0)
        {
            return heroLvlList[0].minExp;
        }

        // An unknown level also yields 0, which looks the same as a real minimum of 0.
        return 0;
    }

    public static int GetMaxExpByLevel(int level)
    {
        List<TripleItem> query = new List<TripleItem>();
        query.Add(new TripleItem("level", "=", level.ToString()));

        List<HeroLevelAttribute> heroLvlList = get_ClassWithSelectCondition(query) as List<HeroLevelAttribute>;
        if (heroLvlList != null && heroLvlList.Count > 0)
        {
            return heroLvlList[0].maxExp;
        }

        // 0 is returned for a level with no row.
        return 0;
    }
}
