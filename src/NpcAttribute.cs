/*
 * Maps the npc_templete table: NPC type, two-language name and detail, appear rate, prefab and
 * spacing in floors. GetNpcMap loads every row into a map keyed by type, and GetByType fetches one
 * row. Both replace name and detail with the English columns unless Chinese is forced.
 */
using System.Collections.Generic;
using UnityEngine;

[DBTableAttr("npc_templete")]
public class NpcAttribute : DbObjectBase<NpcAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // NPC类型
    [DBFieldAttr("type")]
    public NpcType type;
    // NPC名称
    [DBFieldAttr("name")]
    public string name;
    // NPCname英文
    [DBFieldAttr("name_en")]
    public string nameEn;

    // NPC描述
    [DBFieldAttr("detail")]
    public string detail;
    // NPCdetail英文
    [DBFieldAttr("detail_en")]
    public string detailEn;

    // 出现概率 刷新出现概率，用于缓存时计算，默认为取多次出现概率。db中默认为0

    [DBFieldAttr("appear_rate")]
    public float appearRate;
    // Prefab名
    [DBFieldAttr("prefab_name")]
    public string prefabName;
    // 刷新间隔层数
    [DBFieldAttr("interval_min")]
    public int intervalMin;

    #region 从DB载入NPC属性
    public static Dictionary<NpcType, NpcAttribute> GetNpcMap()
    {
        // A null result from the loader leaves the map empty rather than failing.
        var lst = DbObjectBase<NpcAttribute>.getClassArray(false);
        var map = new Dictionary<NpcType, NpcAttribute>();
        if (lst != null)
        {
            foreach (NpcAttribute attr in lst)
            {
                // 本地化
                if (!GameData.forceChinese)
                {
                    // The English text overwrites the Chinese fields in place, so later readers of
                    // name and detail see the English text.
                    attr.name = attr.nameEn;
                    attr.detail = attr.detailEn;
                }

                // Dictionary.Add throws on a repeated key, so two rows with the same type stop the
                // whole load.
                map.Add(attr.type, attr);
            }
        }

        return map;
    }

    // 通过Type获得单个NPC
    public static NpcAttribute GetByType(NpcType type)
    {
        var blist = new List<TripleItem>();
        blist.Add(new TripleItem("type", "=", type.ToString()));
        // The type is matched by its enum member name as text.
        var lst = get_ClassWithSelectCondition(blist);
        if (lst != null && lst.Count > 0)
        {
            // Only the first matching row is used; any further rows with the same type are
            // ignored.
            var attr = lst[0];
            // 本地化
            if (!GameData.forceChinese)
            {
                attr.name = attr.nameEn;
                attr.detail = attr.detailEn;
            }

            return attr;
        }

        // Null means no row has this type; callers such as NpcGroupAttribute skip it.
        return null;
    }
    #endregion
}
