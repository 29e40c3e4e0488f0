/*
 * A self-targeted prop that configures a shared BlockAllSkill, cast by the owner, on its target,
 * lasting as many rounds as the effect value at no MP cost. It then plays the shield effect.
 */
using UnityEngine;

public class GreatShieldSkill : PropSkillBase
{
    public GreatShieldSkill() : base()
    {
        isTargetSelf = true;
    }
    /// <summary>
    /// The field is static, so every GreatShieldSkill overwrites this same instance.
    /// </summary>
    protected static BlockAllSkill root = new BlockAllSkill();

    public override bool DoWork()
    {
        base.DoWork();
        SkillBaseAttribute attr = new SkillBaseAttribute();
        attr.mpCost = 0;
        attr.round = (int)this.attr.effectVal;
        root.isSummoner = true;
        root.isNeedUpdatedisplay = false;
        root.SetSkillAttr(attr);
        root.SetCoder(owner);
        root.SetTarget(target);

        SkillFxManager.PlayShield();

        return true;
    }
}
