using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Temple prayer data held in memory. Text is stored in two language fields.
/// </summary>
[Serializable]
[DBTableAttr("temple_templete")]
public class TempleAttribute : DbObjectBase<TempleAttribute>
{
    //编号
    [DBFieldAttr("id")]
    public int id;
    //类型
    [DBFieldAttr("type")]
    public TempleType type;
    //持续回合
    [DBFieldAttr("round")]
    public int round;
    //祷告名称
    [DBFieldAttr("name")]
    public string name = "temple";
    //祷告名称英文
    [DBFieldAttr("name_en")]
    public string nameEn = "temple";
    //祷告说明
    [DBFieldAttr("detail")]
    public string detail = "temple";
    //祷告说明英文
    [DBFieldAttr("detail_en")]
    public string detailEn = "temple";
    //图片名称
    [DBFieldAttr("sprite_name")]
    public string spriteName = string.Empty;

    /// <summary>
    /// The prayers of temple_templete keyed by their type, as Temple looks them up.
    /// </summary>
    public static Hashtable GetTempleMap()
    {
        Hashtable templeMap = new Hashtable();
        List<TempleAttribute> templeList = getClassArray();
        if (templeList != null)
        {
            foreach (TempleAttribute attr in templeList)
            {
                templeMap[attr.type] = attr;
            }
        }
        return templeMap;
    }
}
