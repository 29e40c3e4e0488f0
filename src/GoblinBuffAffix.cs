/*
 * Lowers the hero's all-damage buff by 3 and raises the end-of-game coin bonus by 0.1, then runs
 * the base init. Uninit reverses both changes.
 */
using UnityEngine;

//godtype = 18 地精	类型：战斗   类型值：3  说明：每回合容灾回复+1，技能消耗-1.反噬：伤害-3，关底额外的金币减半，不触发时降低0.1倍
public class GoblinBuffAffix : GridRoundCoinAffix
{
    protected override bool Init()
    {
        Hero.GetInstance().dmgAllBuff -= 3;
        GameOverUI.coinBonus += 0.1f;
        return base.Init();
    }

    protected override void UnInit()
    {
        base.UnInit();
        Hero.GetInstance().dmgAllBuff += 3;
        GameOverUI.coinBonus -= 0.1f;
    }
}
