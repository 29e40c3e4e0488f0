/*
 * Disables the hero's help slot on init and re-enables it on uninit. Init replaces the base Init
 * without calling it.
 */
using UnityEngine;

//godtype = 15 邪魔	类型：伤人技亡术   类型值：1  说明：击杀敌人额外恢复25%已损失生命。没有秘箱（反噬：无法获得秘箱）
public class EvilBuffAffix : SuckBloodAffix
{
    public EvilBuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        Hero.GetInstance().isHelpSlotEnabled = false;
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        Hero.GetInstance().isHelpSlotEnabled = true;
    }
}
