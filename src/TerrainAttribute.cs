/*
 * Maps terrain_templete: each terrain type with a two-language name and detail, an effect value
 * and an appear count. GetTerrainMap loads every row into a map keyed by type.
 */
using System.Collections.Generic;
using UnityEngine;

[DBTableAttr("terrain_templete")]
public class TerrainAttribute : DbObjectBase<TerrainAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 类型
    [DBFieldAttr("type")]
    public TerrainType type;
    // 名称
    [DBFieldAttr("name")]
    public string name;
    // 英文名称
    [DBFieldAttr("name_en")]
    public string nameEn;
    // 描述
    [DBFieldAttr("detail")]
    public string detail;
    // 英文描述
    [DBFieldAttr("detail_en")]
    public string detailEn;
    // 地形效果取值

    [DBFieldAttr("effect_val")]
    public float effectVal;
    // 出现次数（出生点-NPC-宝箱-MonsterCamp-Monster上限）
    [DBFieldAttr("appear_nums")]
    public int appearNums;

    // 加载所有Terrain
    public static Dictionary<TerrainType, TerrainAttribute> GetTerrainMap()
    {
        // A null result leaves the map empty.
        var lst = DbObjectBase<TerrainAttribute>.getClassArray(false);
        var map = new Dictionary<TerrainType, TerrainAttribute>();
        if (lst != null)
        {
            foreach (TerrainAttribute attr in lst)
            {
                // Dictionary.Add throws on a repeated type. Unlike GetTrapMap, names and details
                // are not switched to English here.
                map.Add(attr.type, attr);
            }
        }

        return map;
    }
}
