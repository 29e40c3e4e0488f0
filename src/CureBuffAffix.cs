/*
 * While active, turns on the hero's restore-hp-by-soul state and lowers the magic ball maximum
 * level by 30. Uninit reverses both using the same fixed amounts, and affectVal is never used.
 */
using UnityEngine;

//godtype = 14 生生	类型：生死   类型值：4  说明：击败怪物时自动施放治疗。反噬：承受治疗效果减半（功德I,II,III,IV可以豁免减益）
public class CureBuffAffix : AffixSkillBase
{
    public CureBuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        base.Init();
        Hero.GetInstance().SetBehaviorState(ActorBuffState.eRestoreHpBySoul);
        MagicBltUI.IncMaxLvl(-30);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        Hero.GetInstance().ResetBehaviorState(ActorBuffState.eRestoreHpBySoul);
        MagicBltUI.IncMaxLvl(30);
    }
}
