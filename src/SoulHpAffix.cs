/*
 * Adds the truncated affectVal to the magic ball hp base on init and removes it on uninit. Each
 * change runs after the base call.
 */
using UnityEngine;

//BUFF 技能消耗+1，生命+30%
public class SoulHpAffix : AffixSkillBase
{
    public SoulHpAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        // Init calls the base Init.
        base.Init();
        MagicBltUI.IncHpBase((int)affectVal);
        return true;
    }
    protected override void UnInit()
    {
        base.UnInit();
        MagicBltUI.IncHpBase(-1 * (int)affectVal);
    }
}
