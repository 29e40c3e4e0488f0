/*
 * Adds affectVal to the owner's experience rate on init and takes it back on uninit. The float is
 * not cast, so a fractional value such as 0.5 passes through whole.
 */
using UnityEngine;

//godtype = 17 契约之纹  debufftype = 13     类型：战斗  类型值：13  说明：所有职业属性+5，金币双倍奖励。反噬：女神才能选择功德修复，且同次行动力只能修复一次
public class ContractDebuffAffix : AffixSkillBase
{
    public ContractDebuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        SetEffect(affectVal);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        SetEffect(-1 * affectVal);
    }

    protected void SetEffect(float val)
    {
        BaseAttribute attribute = new BaseAttribute();
        attribute.extAttr.expRate = val;
        target.AddAttribute(attribute, true);
    }
}
