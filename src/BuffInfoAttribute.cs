/*
 * Buff descriptions from buff_templete keyed by ActorBuffState: GetInfoList loads them with
 * language-picked text, and GetInfoByType reads the map held in GameData.buffInfoMap.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("buff_templete")]
public class BuffInfoAttribute : DbObjectBase<BuffInfoAttribute>
{
    [DBFieldAttr("id")]
    public int id;


    [DBFieldAttr("type")]
    public ActorBuffState type;


    [DBFieldAttr("name")]
    public string name;


    [DBFieldAttr("name_en")]
    public string nameEn;


    [DBFieldAttr("detail")]
    public string detail;


    [DBFieldAttr("detail_en")]
    public string detailEn;


    [DBFieldAttr("sprite_name")]
    public string spriteName;

    public BuffInfoAttribute()
    {
    }
    
    public static Dictionary<ActorBuffState, BuffInfoAttribute> GetInfoList()
    {
        List<BuffInfoAttribute> puffs = getClassArray(false);

        Dictionary<ActorBuffState, BuffInfoAttribute> buffInfo = new Dictionary<ActorBuffState, BuffInfoAttribute>();

        if (puffs != null)
        {
            foreach (BuffInfoAttribute puff in puffs)
            {
                // The English text replaces name and detail in place; the English fields are kept.
                if (!GameData.forceChinese)
                {
                    puff.name = puff.nameEn;
                    puff.detail = puff.detailEn;
                }

                // The indexer overwrites, so if two rows share a type the later row wins rather
                // than throwing.
                buffInfo[puff.type] = puff;
            }
        }

        return buffInfo;
    }

    public static BuffInfoAttribute GetInfoByType(ActorBuffState type)
    {
        // Returns null for a type missing from the map; a null GameData.buffInfoMap would throw.
        if (GameData.buffInfoMap.ContainsKey(type))
        {
            return GameData.buffInfoMap[type];
        }
        return null;
    }
}
