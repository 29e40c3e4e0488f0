/*
 * Generic actor template read through DbObjectBase<T>: column-tagged name, text and combat-rate
 * fields, plus an untagged level, ActorAttribute and skill list.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;

[System.Serializable]
[DBTableAttr("table_name")]
public class BaseAttrClone<T> : DbObjectBase<T>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("name")]
    public string actorName;


    [DBFieldAttr("name_en")]
    public string actorNameEn;


    [DBFieldAttr("detail")]
    public string actorDetail;


    [DBFieldAttr("detail_en")]
    public string actorDetailEn;


    [DBFieldAttr("hit_rate")]
    public float hitRate;


    [DBFieldAttr("dodge_rate")]
    public float dodgeRate;


    [DBFieldAttr("blk_rate")]
    public float blkRate;


    [DBFieldAttr("critical_rate")]
    public float criticalRate;


    [DBFieldAttr("mg_rate")]
    public float mgRate;


    [DBFieldAttr("avatar")]
    public string avatarName;

    /// <summary>
    /// BossMonsterAttrClone declares its own tagged level, which hides this one; code typed as
    /// BaseAttrClone still sees this default of 1.
    /// </summary>
    public int level = 1;

    public ActorAttribute baseAttr = new ActorAttribute();

    public System.Collections.ArrayList skillList = new System.Collections.ArrayList();

    /// <summary>
    /// Hands ActorAttribute's public instance and static field list to CommonUtils.CopyFields
    /// together with baseAttr and this template; SetToMonster calls it first.
    /// </summary>
    public void SetToBaseAttr()
    {
        FieldInfo[] fieldInfos = baseAttr.GetType().GetFields(BindingFlags.Public
                | BindingFlags.Static | BindingFlags.Instance);
        CommonUtils.CopyFields(fieldInfos, null, baseAttr, this);
    }
}
