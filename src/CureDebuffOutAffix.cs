/*
 * Raises the magic ball maximum level by the truncated affectVal on init, and lowers it by that
 * amount on uninit.
 */
using UnityEngine;

//godtype = 14 生生 debuffOut = 4
public class CureDebuffOutAffix : AffixSkillBase
{
    public CureDebuffOutAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        MagicBltUI.IncMaxLvl((int)affectVal);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        MagicBltUI.IncMaxLvl((int)(-1 * affectVal));
    }
}
