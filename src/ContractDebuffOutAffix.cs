/*
 * Raises strength, dex, intelligence and stamina by the truncated affectVal on init, and lowers
 * them by the same amount on uninit.
 */
using UnityEngine;

//godtype = 17 契约之纹  类型：战斗  类型值：13  说明：所有职业属性+5，金币双倍奖励。反噬：女神才能选择功德修复，且同次行动力只能修复一次
public class ContractDebuffOutAffix : AffixSkillBase
{
    public ContractDebuffOutAffix()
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
        attribute.strength = val;
        attribute.dex = val;
        attribute.intelligence = val;
        attribute.stamina = val;
        target.AddAttribute(attribute, true);
        // The blood base receives the stamina delta times the hero's blood per stamina. For
        // example, a delta of 2 at 10 per point passes 20, and uninit passes -20.
        BloodItem.SetBaseVal(attribute.stamina * Hero.GetInstance().GetStaminaOfBlood());
    }
}
