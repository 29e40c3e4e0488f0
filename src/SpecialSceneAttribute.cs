/*
 * Maps special_scene_templete: each special scene type with a two-language name and detail and a
 * maximum trigger count. GetSpecialSceneMap loads every row keyed by type, and GetByType fetches
 * one row. Both replace the text with English unless Chinese is forced.
 */
using System.Collections.Generic;
using UnityEngine;

[DBTableAttr("special_scene_templete")]
public class SpecialSceneAttribute : DbObjectBase<SpecialSceneAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 场景类型
    [DBFieldAttr("type")]
    public SpecialSceneType type;
    // 名称
    [DBFieldAttr("name")]
    public string name;
    // 名称英文
    [DBFieldAttr("name_en")]
    public string nameEn;
    // 说明
    [DBFieldAttr("detail")]
    public string detail;
    // 说明英文
    [DBFieldAttr("detail_en")]
    public string detailEn;

    // 最大可触发数量
    [DBFieldAttr("max_num")]
    public int maxNum;

    // 加载所有SpecialScene
    public static Dictionary<SpecialSceneType, SpecialSceneAttribute> GetSpecialSceneMap()
    {
        // A null result leaves the map empty.
        var lst = DbObjectBase<SpecialSceneAttribute>.getClassArray(false);
        var map = new Dictionary<SpecialSceneType, SpecialSceneAttribute>();
        if (lst != null)
        {
            foreach (SpecialSceneAttribute attr in lst)
            {
                // 本地化
                if (!GameData.forceChinese)
                {
                    // This overwrites the Chinese fields on the loaded object, so name and detail
                    // then hold English.
                    attr.name = attr.nameEn;
                    attr.detail = attr.detailEn;
                }

                // Dictionary.Add throws on a repeated type, so each type must appear in only one
                // row.
                map.Add(attr.type, attr);
            }
        }

        return map;
    }

    public static SpecialSceneAttribute GetByType(SpecialSceneType type)
    {
        var blist = new List<TripleItem>();
        blist.Add(new TripleItem("type", "=", type.ToString()));
        // The type is matched by its enum member name as text.
        var lst = get_ClassWithSelectCondition(blist);
        if (lst != null && lst.Count > 0)
        {
            // Only the first match is used, and null is returned when there is none.
            var attr = lst[0];

            // 本地化
            if (!GameData.forceChinese)
            {
                attr.name = attr.nameEn;
                attr.detail = attr.detailEn;
            }

            return attr;
        }
        return null;
    }
}
