/*
 * For a living target, configures a shared DebuffAntiSkill cast by the hero, lasting as many
 * rounds as the effect value. It then clears curse, etch, weaken and monster poison effects and
 * plays the holy water effect.
 */
using UnityEngine;

public class HolyWaterSkill : PropSkillBase
{
    public HolyWaterSkill() : base()
    {
        isTargetSelf = true;
    }
    protected static DebuffAntiSkill root = new DebuffAntiSkill();

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            SkillBaseAttribute attr = new SkillBaseAttribute();
            attr.mpCost = 0;
            attr.round = (int)this.attr.effectVal;
            root.isSummoner = true;
            root.isNeedUpdatedisplay = false;
            root.SetSkillAttr(attr);
            root.SetCoder(Hero.GetInstance());
            root.SetTarget(target);

            // These cleanups run only after the anti-debuff skill is set up and only for a living
            // target. Otherwise nothing is cleared and DoWork returns false.
            CurseAffix.Cleaner();
            EtchAffix.Cleaner();
            WeakenAffix.Cleaner();
            MPosionSkill.ForceUninit();

            SkillFxManager.PlayHolyWater();
            return true;
        }
        return false;
    }
}
