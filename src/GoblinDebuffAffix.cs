/*
 * Sets the static coin-punished flag on init and clears it on uninit. Because it is a single flag,
 * removing any one copy clears it.
 */
using UnityEngine;

//godtype = 18 地精 debuffType = 3   类型：战斗   类型值：3  说明：每回合容灾回复+1，技能消耗-1.反噬：伤害-3，关底额外的金币减半，不触发时降低0.1倍
public class GoblinDebuffAffix : AffixSkillBase
{
    public GoblinDebuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        GameOverUI.isCoinPunished = true;
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        GameOverUI.isCoinPunished = false;
    }
}
