/*
 * On init, adds 5 to the shared extra soul cost and 0.1 to the hero's experience rate, and uninit
 * subtracts both.
 */
using UnityEngine;

//godtype = 13 枯荒	类型：御死   类型值：5  说明：每次使用技能后额外自减5点行动力，技能命中时直接恢复其中10%已消耗的行动力，英雄硬直×0.1（功德I,II,III,IV可以豁免减益）
public class DesolationBuffAffix : AffixSkillBase
{
    public DesolationBuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        // This is a static counter, so each active copy of the affix adds its own 5; two copies
        // give 10.
        PropAttribute.extraSoulCost += 5;
        BaseAttribute attribute = new BaseAttribute();
        attribute.extAttr.expRate = 0.1f;
        Hero.GetInstance().AddAttribute(attribute, false);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        PropAttribute.extraSoulCost -= 5;
        BaseAttribute attribute = new BaseAttribute();
        attribute.extAttr.expRate = -0.1f;
        Hero.GetInstance().AddAttribute(attribute, false);
    }
}
