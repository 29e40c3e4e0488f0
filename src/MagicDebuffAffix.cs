/*
 * Adds the truncated affectVal to the owner's magic on init and subtracts it on uninit.
 * RockDebuffOutAffix inherits this behavior unchanged.
 */
using UnityEngine;

//godtype = 9 魔术 debufftype = 11    类型：亡术   类型值：11  说明：输出伤害+3，道具投掷伤害+1，承受伤害+3。反噬：不会触发魔兵术，彩球投掷伤害+3
public class MagicDebuffAffix : AffixSkillBase
{
    public MagicDebuffAffix()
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
        attribute.magic = val;
        target.AddAttribute(attribute, true);
    }
}
