/*
 * Raises the magic ball maximum level by the truncated affectVal on init. Uninit runs the base
 * teardown first and then lowers the level by the same amount.
 */
using UnityEngine;


//godtype = 8 名录  debuffout_8 = 9(8在debuf类型，类型不存在)   类型：战斗   类型值：3  说明：每回合容灾回复+1，技能消耗-1。反噬：伤害-3，关底额外的金币减半，不触发时降低0.1倍
public class RevengeDebuffOutAffix : AffixSkillBase
{
    public RevengeDebuffOutAffix()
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
