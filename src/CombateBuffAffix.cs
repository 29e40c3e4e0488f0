/*
 * Adds one damage-rate layer to the hero when the base round-damage check passes. Once curDmg
 * exceeds 10, it skips both the check and the layer.
 */
using UnityEngine;

//godtype = 6 战技   类型：战斗  类型值：2  说明：每回合受到第一次物理伤害后给英雄增加1层战技，无效或技能伤害不算。反噬：每回合最多掉10层战技（英雄-1硬直）
public class CombateBuffAffix : GridRoundPhyDmgAffix
{
    public override bool AutoWork()
    {
        if (curDmg > 10)
        {
            return true;
        }
        if (!base.AutoWork())
        {
            return false;
        }
        Hero.GetInstance().AddDmgRate(1);
        return true;
    }
}
