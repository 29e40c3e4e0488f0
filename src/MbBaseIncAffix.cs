/*
 * Constructing this affix turns on the static isEnable flag. Each permitted AutoWork sets the
 * magic ball base to affectVal rounded up, so 1.2 gives 2.
 */
using UnityEngine;

//行增加英雄彩球暴击倍数上限0.1
public class MbBaseIncAffix : LevelLoadAffixBase
{
    public static bool isEnable = false;
    public MbBaseIncAffix()
    {
        isTargetSelf = true;
        isEnable = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (target != null)
        {
            MagicBltUI.SetMagicBase(Mathf.CeilToInt(affectVal));
        }
        Debug.Log("MbBaseIncAffix trigger!");
        return true;
    }
}
