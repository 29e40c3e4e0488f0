/*
 * Adds the truncated affectVal to the owner's hp on init and removes it on uninit. Truncation goes
 * toward zero, so affectVal -5.5 applies -5 at init and +5 at uninit.
 */
using UnityEngine;

//godtype = 15 邪魔 debuffout = 1     类型：伤人技亡术   类型值：1  说明：击杀敌人额外恢复25%已损失生命。没有秘箱（反噬：无法获得秘箱）
public class EvilDebuffOutAffix : AffixSkillBase
{
    public EvilDebuffOutAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        SetEffect((int)affectVal);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        SetEffect((int)(-1 * affectVal));
    }

    protected void SetEffect(int val)
    {
        BaseAttribute attribute = new BaseAttribute();
        attribute.hp = val;
        target.AddAttribute(attribute, true);
    }
}
