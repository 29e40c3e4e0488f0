using UnityEngine;

// 魔瓶等级上限增加X级
public class MagicBltAffix : AffixSkillBase
{
    public MagicBltAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        // UnInit takes the same amount off again.
        MagicBltUI.IncMaxLvl((int)affectVal);
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        MagicBltUI.IncMaxLvl((int)(-1 * affectVal));
    }
}
