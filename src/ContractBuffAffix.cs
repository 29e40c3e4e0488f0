/*
 * Applies a fixed five points to strength, dex, intelligence and stamina, and toggles whether the
 * hero may upgrade.
 */
using UnityEngine;

//godtype = 17 契约之纹   类型：战斗  类型值：13  说明：所有职业属性+5，金币双倍奖励。反噬：女神才能选择功德修复，且同次行动力只能修复一次
public class ContractBuffAffix : AttributeAffixBase
{
    protected override void SetEffect(float val)
    {
        int sign = 1;
        if (val < 0)
        {
            sign = -1;
        }
        BaseAttribute attribute = new BaseAttribute();
        // Only the sign of val matters: 0.3 and 12 both add 5 to each stat, and a val of 0 counts
        // as applying.
        attribute.strength = sign * 5;
        attribute.dex = sign * 5;
        attribute.intelligence = sign * 5;
        attribute.stamina = sign * 5;
        target.AddAttribute(attribute, true);
        // Passes the stamina delta times the hero's blood per stamina.
        BloodItem.SetBaseVal(attribute.stamina * Hero.GetInstance().GetStaminaOfBlood());
        // Applying the effect blocks upgrading, and removing it allows upgrading again.
        if (sign > 0)
        {
            Hero.GetInstance().isCanUpgrade = false;
        }
        else
        {
            Hero.GetInstance().isCanUpgrade = true;
        }
    }
}
