/*
 * Maps trap_templete: each trap type with a two-language name and detail, an effect value and an
 * appear count. GetTrapMap loads every row into a map keyed by type, switching the text to English
 * unless Chinese is forced.
 */
using System.Collections.Generic;
using UnityEngine;

[DBTableAttr("trap_templete")]
public class TrapAttribute : DbObjectBase<TrapAttribute>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 类型
    [DBFieldAttr("type")]
    public TrapType type;
    // 名称
    [DBFieldAttr("name")]
    public string name;
    // 名称英文
    [DBFieldAttr("name_en")]
    public string nameEn;
    // 描述
    [DBFieldAttr("detail")]
    public string detail;
    // 描述英文
    [DBFieldAttr("detail_en")]
    public string detailEn;
    // 陷阱效果数值计算数据

    [DBFieldAttr("effect_val")]
    public float effectVal;
    // 出现次数（出生点-NPC-宝箱-MonsterCamp-Monster上限）
    [DBFieldAttr("appear_nums")]
    public int appearNums;

    // 加载所有Trap
    public static Dictionary<TrapType, TrapAttribute> GetTrapMap()
    {
        // A null result leaves the map empty instead of failing.
        var lst = DbObjectBase<TrapAttribute>.getClassArray(false);
        var map = new Dictionary<TrapType, TrapAttribute>();
        if(lst != null)
        {
            foreach (TrapAttribute attr in lst)
            {
                // 本地化
                if (!GameData.forceChinese)
                {
                    // The English text overwrites the Chinese fields on the object that goes into
                    // the map.
                    attr.name = attr.nameEn;
                    attr.detail = attr.detailEn;
                }

                // Dictionary.Add throws on a repeated type, so one duplicate row stops the whole
                // load.
                map.Add(attr.type, attr);
            }
        }

        return map;
    }
}
