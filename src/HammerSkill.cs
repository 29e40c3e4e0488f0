using UnityEngine;

/// <summary>
/// Stuns the target for effectVal rounds through a shared static stun skill.
/// </summary>
public class HammerSkill : PropSkillBase
{
    public HammerSkill() : base()
    {
        isTargetActive = false;
    }
    protected static HeroStunSkill root = new HeroStunSkill();

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            SkillBaseAttribute attr = new SkillBaseAttribute();
            attr.mpCost = 0;
            attr.round = (int)this.attr.effectVal;
            root.sValue = true;
            root.triggerOnceOnly = false;
            root.Init(attr);
            root.Init(Hero.Instance());
            root.SetTarget(target);

            return true;
        }
        return false;
    }
}
