/*
 * Maps special_scene_distribution_templete, which splits floors into ranges with a trigger rate.
 * GetByFloor finds the range containing a floor and fills sceneList from the group rows linked to
 * it.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("special_scene_distribution_templete")]
public class SpecialSceneDistributionAttribute : DbObjectBase<SpecialSceneDistributionAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 事件层数区间最小值
    [DBFieldAttr("min_floor")]
    public int minFloor;
    // 事件层数区间最大值
    [DBFieldAttr("max_floor")]
    public int maxFloor;
    // 触发概率
    [DBFieldAttr("appear_rate")]
    public float appearRate;

    // 生成的特殊场景组
    public List<SpecialSceneAttribute> sceneList;

    public static SpecialSceneDistributionAttribute GetByFloor(int index)
    {
        var blist = new List<TripleItem>();
        // Both bounds are inclusive, so floor 10 matches a row with min 10 and max 20.
        blist.Add(new TripleItem("min_floor", "<=", index.ToString()));
        blist.Add(new TripleItem("max_floor", ">=", index.ToString()));
        var lst = get_ClassWithSelectCondition(blist);
        if (lst != null && lst.Count > 0)
        {
            // If ranges overlap, only the first returned row is used.
            var attr = lst[0];
            // sceneList is not a column; it is set only on objects returned here.
            attr.sceneList = SpecialSceneGroupAttribute.GetSpecialSceneListByMainId(attr.id);
            return attr;
        }
        return null;
    }
}
