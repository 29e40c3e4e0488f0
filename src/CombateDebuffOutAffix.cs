/*
 * Raises the owner's strength and intelligence by affectVal on init, and lowers them by the same
 * amount on uninit.
 */
using UnityEngine;

//godtype = 6 战技 debuffOutType = 2 类型：战斗  类型值：2  说明：每回合受到第一次物理伤害后给英雄增加1层战技，无效或技能伤害不算。反噬：每回合最多掉25层战技（英雄-1硬直）
public class CombateDebuffOutAffix : AffixSkillBase
{
    public CombateDebuffOutAffix()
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
        // The cast truncates toward zero after negation. So affectVal 2.7 adds 2 and then removes
        // 2, which keeps the pair balanced.
        SetEffect((int)(-1 * affectVal));
    }

    protected void SetEffect(int val)
    {
        BaseAttribute attribute = new BaseAttribute();
        attribute.strength = val;
        attribute.intelligence = val;
        target.AddAttribute(attribute, true);
    }
}
