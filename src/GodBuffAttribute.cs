/*
 * Holds the buff rows of each god, loaded by god id with localized texts and their star
 * requirements. GodAttribute.Sati turns a buff into a hero skill. CheckIsCanUpgrade compares the
 * requirements with the player's star counts in GameData.userStarsList.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("god_buff_templete")]
public class GodBuffAttribute : DbObjectBase<GodBuffAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("god_id")]
    public int godId;

    [DBFieldAttr("type")]
    public GodBuffType type;

    [DBFieldAttr("level")]
    public int level;

    [DBFieldAttr("name")]
    public string name;

    [DBFieldAttr("name_en")]
    public string nameEn;

    [DBFieldAttr("detail")]
    public string detail;

    [DBFieldAttr("detail_en")]
    public string detailEn;

    [DBFieldAttr("effect_val")]
    public float effectVal;

    [DBFieldAttr("trigger_rate")]
    public float triggerRate;

    [DBFieldAttr("soul_cost")]
    public int soulCost;

    [DBFieldAttr("rune_cost")]
    public int runeCost;

    // 点亮条件
    public List<GodBuffRSAttribute> rsList;

    [DBFieldAttr("icon_name")]
    public string iconName = "1_1";

    public GodBuffAttribute()
    {
    }

    public static List<GodBuffAttribute> GetByGodId(int godId)
    {
        List<TripleItem> query = new List<TripleItem>();
        query.Add(new TripleItem("god_id", "=", godId.ToString()));

        // Returns null rather than an empty list for a god without buffs; each buff then costs one
        // more query for its requirements.
        List<GodBuffAttribute> returnList = get_ClassWithSelectCondition(query) as List<GodBuffAttribute>;
        if (returnList != null && returnList.Count > 0)
        {
            foreach (GodBuffAttribute buffItem in returnList)
            {
                if (!GameData.forceChinese)
                {
                    buffItem.name = buffItem.nameEn;
                    buffItem.detail = buffItem.detailEn;
                }

                // 附加点亮条件信息
                buffItem.rsList = GodBuffRSAttribute.GetByGodBuffId(buffItem.id);
            }

            return returnList;
        }

        return null;
    }

    public bool CheckIsCanUpgrade()
    {
        // A buff with no requirement rows, null or empty, can always be upgraded.
        if ((object)rsList == null || rsList.Count == 0)
        {
            return true;
        }

        foreach (GodBuffRSAttribute rsItem in rsList)
        {
            // Every requirement must be met. Needing 3 stars of a sub type while holding 2 returns
            // false at once, and later requirements are not checked.
            int userStarCount = UserStarsAttribute.GetStarNumsBySubType(GameData.userStarsList, rsItem.mainType, rsItem.subType);
            if (userStarCount < rsItem.requireNum)
            {
                return false;
            }
        }

        return true;
    }
}

/// <summary>
/// Star requirement row for a buff: requireNum stars of mainType and subType, defaulting to 1.
/// </summary>
[DBTableAttr("god_buff_rs_templete")]
public class GodBuffRSAttribute : DbObjectBase<GodBuffRSAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("god_id")]
    public int godId;

    [DBFieldAttr("main_type")]
    public SceneStarType mainType;

    [DBFieldAttr("sub_type")]
    public SceneStarSubType subType;

    [DBFieldAttr("require_num")]
    public int requireNum = 1;

    public GodBuffRSAttribute()
    {
    }

    public static List<GodBuffRSAttribute> GetByGodBuffId(int godBuffId)
    {
        List<TripleItem> query = new List<TripleItem>();
        query.Add(new TripleItem("god_buff_id", "=", godBuffId.ToString()));

        // The as-cast result can be null, which CheckIsCanUpgrade treats like an empty list.
        return get_ClassWithSelectCondition(query) as List<GodBuffRSAttribute>;
    }
}
