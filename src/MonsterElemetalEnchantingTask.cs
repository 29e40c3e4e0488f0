/*
 * Picks the element of a monster enchantment from the monster's ball skill type: fire, thunder,
 * ice and poison balls map to fire, thunder, frost and poison magic. The resulting passive
 * MEnchantingSkill, on every successful run, sets the parent actor's enchanting flag and switches
 * its attack to magic of that element.
 */
using UnityEngine;

public class MonsterElemetalEnchantingSkill : MonsterSkillBySkillBase
{
    public MonsterElemetalEnchantingSkill()
    {
    }
    public override void GenerateSkill()
    {
        switch (attr.skillType)
        {
            case MonsterActiveSkillType.eFireBall:
                skill = new MEnchantingSkill(MagicType.eFire);
                break;
            case MonsterActiveSkillType.eThunderBall:
                skill = new MEnchantingSkill(MagicType.eThunder);
                break;
            case MonsterActiveSkillType.eIceBall:
                skill = new MEnchantingSkill(MagicType.eFrost);
                break;
            case MonsterActiveSkillType.ePoisonBall:
                skill = new MEnchantingSkill(MagicType.ePoison);
                break;
            // Any other skill type leaves skill unassigned by this method.
            default:
                
                break;
        }
    }
}

public class MEnchantingSkill : SkillBase
{
    protected MagicType magicType;

    public MEnchantingSkill(MagicType type)
    {
        targetMustBeHuman = true;
        isPassiveSkill = true;
        magicType = type;
    }
    public override bool DoWork()
    {
        // isHaveUsed is set before base.DoWork, so it is true even when the base check fails.
        if(!isHaveUsed)
        {
            isHaveUsed = true;
        }
        if (!base.DoWork())
        {
            return false;
        }
        // These settings are reapplied with the same values on every successful run.
        parentActor.isEnchanting = true;
        parentActor.SetMagicDmgAndType(AttackMode.eMagicAttack, magicType);
        return true;
    }
}
