/*
 * Shifts the magic ball maximum level by the truncated affectVal on init, and by its negation on
 * uninit, so the two changes cancel.
 */
using UnityEngine;

//godtype = 14 生生 debuff = 4  类型：生死   类型值：4  说明：击败怪物时自动施放治疗。反噬：承受治疗效果减半（功德I,II,III,IV可以豁免减益）
public class CureDebuffAffix : AffixSkillBase
{
    public CureDebuffAffix()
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
