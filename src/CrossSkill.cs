/*
 * Against a living target, configures a shared UndeadExSkill with no MP cost, cast by the hero,
 * lasting as many rounds as the prop's effect value, and plays the cross effect.
 */
using UnityEngine;

public class CrossSkill : PropSkillBase
{
    public CrossSkill() : base()
    {
        isTargetSelf = true;
    }
    /// <summary>
    /// The field is static, so every CrossSkill reuses and reconfigures this one instance.
    /// </summary>
    protected static UndeadExSkill root = new UndeadExSkill();

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            SkillBaseAttribute attr = new SkillBaseAttribute();
            attr.mpCost = 0;
            // The effect value is truncated, so 2.9 gives 2 rounds.
            attr.round = (int)this.attr.effectVal;
            root.isSummoner = true;
            root.isNeedUpdatedisplay = false;
            root.SetSkillAttr(attr);
            root.SetCoder(Hero.GetInstance());
            root.SetTarget(target);

            SkillFxManager.PlayCross();
            return true;
        }
        return false;
    }
}
