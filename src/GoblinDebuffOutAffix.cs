/*
 * Adds the truncated affectVal to the hero's damage rate on init. Nothing is taken back at uninit.
 */
using UnityEngine;

//godtype = 18 地精 debuffout = 3   类型：战斗   类型值：3  说明：每回合容灾回复+1，技能消耗-1。反噬：伤害-3，关底额外的金币减半，不触发时降低0.1倍
public class GoblinDebuffOutAffix : AffixSkillBase
{
    public GoblinDebuffOutAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        Hero.GetInstance().AddDmgRate((int)affectVal);
        return true;
    }
}
