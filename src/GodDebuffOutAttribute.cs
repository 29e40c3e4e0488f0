/*
 * Extra debuff rows of a god, read by GodAttribute.ExtraDebuff. They share GodDebuffType with the
 * betrayal debuffs but come from their own table and go through a separate skill factory.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("god_debuff_out_templete")]
public class GodDebuffOutAttribute : DbObjectBase<GodDebuffOutAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("god_id")]
    public int godId;

    [DBFieldAttr("type")]
    public GodDebuffType type;

    [DBFieldAttr("detail")]
    public string detail;

    [DBFieldAttr("detail_en")]
    public string detailEn;

    [DBFieldAttr("effect_val")]
    public float effectVal;

    public GodDebuffOutAttribute()
    { 
    }

    public static List<GodDebuffOutAttribute> GetByGodId(int godId)
    {
        List<TripleItem> query = new List<TripleItem>();
        query.Add(new TripleItem("god_id", "=", godId.ToString()));

        List<GodDebuffOutAttribute> returnList = get_ClassWithSelectCondition(query) as List<GodDebuffOutAttribute>;
        if (returnList != null && returnList.Count > 0)
        {
            foreach (GodDebuffOutAttribute debuffItem in returnList)
            {
                if (!GameData.forceChinese)
                {
                    debuffItem.detail = debuffItem.detailEn;
                }
            }

            return returnList;
        }

        // No rows gives null, not an empty list, and GodAttribute.extraDebuffList keeps it.
        return null;
    }
}
