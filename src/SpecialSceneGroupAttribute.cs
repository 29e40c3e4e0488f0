/*
 * Maps special_scene_group_templete, linking a distribution row (main_id) to special scene types.
 * GetSpecialSceneListByMainId turns each group row into a full, localized SpecialSceneAttribute.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("special_scene_group_templete")]
public class SpecialSceneGroupAttribute : DbObjectBase<SpecialSceneGroupAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 特殊场景分布关系ID
    [DBFieldAttr("main_id")]
    public int mainId;
    // 特殊场景类型
    [DBFieldAttr("special_scene_type")]
    public SpecialSceneType sceneType;

    #region 从DB获取
    // 通过MainId获得列表
    public static List<SpecialSceneGroupAttribute> GetListByMainId(int mainId)
    {
        var list = new List<TripleItem>();
        list.Add(new TripleItem("main_id", "=", mainId.ToString()));
        // The query result is passed through unchanged and may be null; the caller below checks
        // for that.
        return get_ClassWithSelectCondition(list);
    }

    // 通过MainId获得列表
    public static List<SpecialSceneAttribute> GetSpecialSceneListByMainId(int mainId)
    {
        var groupList = GetListByMainId(mainId);
        var sceneList = new List<SpecialSceneAttribute>();
        if (groupList != null)
        {
            foreach (SpecialSceneGroupAttribute attr in groupList)
            {
                // Each group row runs its own query by type; unlike NPC groups, there is no
                // per-group rate that overrides the template.
                var scene = SpecialSceneAttribute.GetByType(attr.sceneType);
                if(scene != null)
                {
                    sceneList.Add(scene);
                }
            }
        }

        // Types with no template row are dropped, and the list is empty rather than null when
        // nothing resolves.
        return sceneList;
    }
    #endregion
}
