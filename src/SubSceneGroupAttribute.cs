/*
 * Maps sub_scene_group_templete, linking a sub-scene distribution row (main_id) to sub-scene
 * types. GetTypeListByMainId reduces the matching rows to their types.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("sub_scene_group_templete")]
public class SubSceneGroupAttribute : DbObjectBase<SubSceneGroupAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 子场景分布关系ID
    [DBFieldAttr("main_id")]
    public int mainId;
    // 子场景类型
    [DBFieldAttr("sub_scene_type")]
    public SubSceneType type;

    #region 从DB获取
    // 通过MainId获得类型列表
    public static List<SubSceneType> GetTypeListByMainId(int mainId)
    {
        var list = new List<TripleItem>();
        list.Add(new TripleItem("main_id", "=", mainId.ToString()));
        
        var attrList =  get_ClassWithSelectCondition(list);
        // A null query result is passed on as null, while no matching rows gives an empty list.
        if (attrList != null)
        {
            var typeList = new List<SubSceneType>();
            foreach (SubSceneGroupAttribute attr in attrList)
            {
                // The types keep the row order, and repeated types are kept, so one type can
                // appear more than once.
                typeList.Add(attr.type);
            }
            return typeList;
        }

        return null;
    }

    #endregion
}
