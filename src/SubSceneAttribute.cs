/*
 * Maps sub_scene_templete, which splits floors into ranges, each with a main sub-scene type and
 * its rate. GetTypeListByFloor finds the range containing a floor and attaches the sub types
 * listed for it.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("sub_scene_templete")]
public class SubSceneAttribute : DbObjectBase<SubSceneAttribute>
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
    // 主类型
    [DBFieldAttr("main_type")]
    public SubSceneType mainType;
    // 主类型出现概率
    [DBFieldAttr("main_rate")]
    public float mainRate;

    // 子类型
    public List<SubSceneType> subTypeList;

    public static SubSceneAttribute GetTypeListByFloor(int index)
    {

        var blist = new List<TripleItem>();
        // Both bounds are inclusive, so floor 4 matches a row with min 1 and max 4.
        blist.Add(new TripleItem("min_floor", "<=", index.ToString()));
        blist.Add(new TripleItem("max_floor", ">=", index.ToString()));
        var lst = get_ClassWithSelectCondition(blist);
        if (lst != null && lst.Count > 0)
        {
            // If ranges overlap, only the first returned row is used.
            var attr = lst[0];
            // subTypeList is null when the group query returns null, so callers must check it
            // before iterating.
            attr.subTypeList = SubSceneGroupAttribute.GetTypeListByMainId(attr.id);
            return attr;
        }
        return null;
    }
}
