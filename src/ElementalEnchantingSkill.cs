/// <summary>
/// A prop skill that reapplies the shared static rootSkill to the owner, lasting as many rounds as
/// the prop's effect value and costing no MP.
/// </summary>
public class ElementalEnchantingSkill : PropSkillBase
{
    public ElementalEnchantingSkill() : base()
    {
        isTargetSelf = true;
    }

    /// <summary>
    /// This field must be assigned before DoWork runs, because DoWork configures it and calls
    /// AutoWork on it.
    /// </summary>
    public static SkillBase rootSkill = null;

    public override bool DoWork()
    {
        base.DoWork();
        // A previous application that is still active has its rounds cleared before the skill is
        // reconfigured with the new attributes.
        if (rootSkill != null && rootSkill.CheckIsActive())
        {
            rootSkill.ClearRound();
        }

        SkillBaseAttribute attr = new SkillBaseAttribute();
        attr.round = (int)this.attr.effectVal;
        attr.mpCost = 0;
        rootSkill.isNeedUpdatedisplay = false;
        rootSkill.SetSkillAttr(attr);
        rootSkill.SetCoder(owner);
        rootSkill.SetTarget(owner);
        rootSkill.AutoWork();
        return true;
    }
}
