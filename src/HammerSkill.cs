/*
 * A prop skill that applies a shared HeroStunSkill, cast by the hero, to a living target, lasting
 * as many rounds as the prop's effect value.
 */
using UnityEngine;

public class HammerSkill : PropSkillBase
{
    public HammerSkill() : base()
    {
        isTargetActive = false;
    }
    /// <summary>
    /// A single static instance is shared by every HammerSkill, and each use overwrites its
    /// attributes, caster and target.
    /// </summary>
    protected static HeroStunSkill root = new HeroStunSkill();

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

            return true;
        }
        return false;
    }
}
