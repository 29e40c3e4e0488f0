/*
 * Maps npc_distribution_templete, which splits floors into ranges with a trigger count. GetByFloor
 * finds the range containing a floor and fills npcList from the NPC groups whose main_id equals
 * that row's id.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("npc_distribution_templete")]
public class NpcDistributionAttribute : DbObjectBase<NpcDistributionAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 最小层数
    [DBFieldAttr("min_floor")]
    public int minFloor;
    // 最大层数
    [DBFieldAttr("max_floor")]
    public int maxFloor;
    // 触发次数
    [DBFieldAttr("appear_nums")]
    public int appearNums;

    // 生成的NPC组
    public List<NpcAttribute> npcList;

    #region DB访问接口
    // 根据层数取一条数据，返回随机NPC组列表
    public static NpcDistributionAttribute GetByFloor(int index)
    {
        var blist = new List<TripleItem>();
        // Both bounds are inclusive, so floor 5 matches a row with min 3 and max 5.
        blist.Add(new TripleItem("min_floor", "<=", index.ToString()));
        blist.Add(new TripleItem("max_floor", ">=", index.ToString()));
        var lst = get_ClassWithSelectCondition(blist);
        if (lst != null && lst.Count > 0)
        {
            // If ranges overlap, only the first returned row is used.
            var attr = lst[0];
            // npcList is not a table column; it is filled here and is only set on objects returned
            // by this method.
            attr.npcList = NpcGroupAttribute.GetNpcListByMainId(attr.id);
            return attr;
        }

        return null;
    }
    #endregion
}
