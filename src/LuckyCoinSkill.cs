/*
 * A prop that can be used only when the owner's HP percentage is at or below 0.1. DoWork plays the
 * coin rotation effect.
 */
using UnityEngine;

public class LuckyCoinSkill : PropSkillBase
{
    protected bool isShaking;
    protected float booldLimit = 0.1f;

    public LuckyCoinSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        Debug.Log("click");
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        // booldLimit is 0.1, so an owner at 0.15 is refused with a localized tip and one at 0.1 is
        // allowed. A null owner is refused as well.
        if (owner == null || owner.attrHpPercent > booldLimit)
        {
            tips = Localization.Localize("at_can_not_use_lucky_coin");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        SkillFxManager.PlayCoinRotate();
        return true;
    }
}
