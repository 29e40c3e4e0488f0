/*
 * Supplies a debuff icon's sprite name, display name and detail from DebuffInfoAttribute data for
 * its debuffType, and offers static lookups that BuffManagerBase uses when it builds debuff icons.
 */
using UnityEngine;

public class DebuffIcon : BuffDebuffIconBase
{
    public ActorDebuffState debuffType;

    override public string GetSpriteName()
    {
        return DebuffIcon.GetDebuffSpriteNameByType(this.debuffType);
    }

    override public string GetName()
    {
        return DebuffIcon.GetDebuffName(this.debuffType);
    }

    override public string GetDetail()
    {
        return DebuffIcon.GetDeBuffDetail(this.debuffType);
    }
 

    /// <summary>
    /// Each lookup returns null when the state has no info; BuffManagerBase then skips the icon.
    /// </summary>
    public static string GetDebuffSpriteNameByType(ActorDebuffState state)
    {
        var info = DebuffInfoAttribute.GetInfoByType(state);
        if (info == null)
        {
            return null;
        }
        return info.spriteName;
    }

    public static string GetDebuffName(ActorDebuffState state)
    {
        var info = DebuffInfoAttribute.GetInfoByType(state);
        if (info == null)
        {
            return null;
        }
        return info.name;
    }

    public static string GetDeBuffDetail(ActorDebuffState state)
    {
        var info = DebuffInfoAttribute.GetInfoByType(state);
        if (info == null)
        {
            return null;
        }
        return info.detail;
    }  


    /// <summary>
    /// Reads the shared manager's count; as zero counts are removed there, an absent state and a
    /// cleared one both return 0.
    /// </summary>
    public static int GetDebuffCount(ActorDebuffState state)
    {
        if (BuffManagerBase.GetInstance().deBuffCountMap.ContainsKey(state))
        {
            return BuffManagerBase.GetInstance().deBuffCountMap[state];
        }
        return 0;
    }
}
