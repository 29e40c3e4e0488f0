/*
 * Maps npc_group_templete, linking a distribution row (main_id) to NPC types, with an optional
 * per-group appear rate. GetNpcListByMainId resolves each group row into a full NpcAttribute and
 * lets the group rate override the template rate.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("npc_group_templete")]
public class NpcGroupAttribute : DbObjectBase<NpcGroupAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // NPC分布关系ID
    [DBFieldAttr("main_id")]
    public int mainId;
    // NPC类型
    [DBFieldAttr("npc_type")]
    public NpcType npcType;
    // 出现概率 若不为空，则覆盖npc_template的值，用于缓存
    [DBFieldAttr("appear_rate")]
    public float appearRate;

    #region 从DB获取
    // 通过MainId获得列表
    public static List<NpcGroupAttribute> GetListByMainId(int mainId)
    {
        var list = new List<TripleItem>();
        list.Add(new TripleItem("main_id", "=", mainId.ToString()));
        // The result is passed through unchanged, so it may be null; the caller below checks for
        // that.
        return get_ClassWithSelectCondition(list);
    }

    // 通过MainId获得NPC组列表
    public static List<NpcAttribute> GetNpcListByMainId(int mainId)
    {
        var groupList = NpcGroupAttribute.GetListByMainId(mainId);
        var npcList = new List<NpcAttribute>();
        if (groupList != null)
        {
            foreach (NpcGroupAttribute group in groupList)
            {
                // Each group row runs its own query by type, so a group of n rows costs n lookups.
                var npc = NpcAttribute.GetByType(group.npcType);
                if (npc != null)
                {
                    // 若有，则覆盖NPC模板
                    if (group.appearRate > 0)
                    {
                        // The override is written onto the NpcAttribute object that GetByType
                        // returned.
                        npc.appearRate = group.appearRate;
                    }

                    npcList.Add(npc);
                }
            }
        }

        // NPC types with no template row are dropped, and the list is empty rather than null when
        // nothing resolves.
        return npcList;
    }
    #endregion
}
