using UnityEngine;

//godtype = 13 枯荒 debufftype =5   类型：御死   类型值：5  说明：每次使用技能后额外自减5点行动力，技能命中时直接恢复其中10%已消耗的行动力，英雄硬直×0.1（功德I,II,III,IV可以豁免减益）
public class DesolationDebuffAffix : AffixSkillBase
{
    public DesolationDebuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        // Undone in UnInit.
        Hero.skillCostBuff += -1;
        return true;
    }

    protected override void UnInit()
    {
        Hero.skillCostBuff -= -1;
    }
}
