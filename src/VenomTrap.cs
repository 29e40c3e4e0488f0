/*
 * Once triggered, a hero without eAllImmune, ePoisonImmune or eDebuffAntiByProp takes 2 forced
 * poison damage and gets a poison effect from one static MPosionSkill shared by all venom traps.
 */
using UnityEngine;

public class VenomTrap : TrapBase 
{
    //陷阱的技能
    protected static MPosionSkill rootSkill = null;
    //持续效果（与中毒效果属性保持一致）
    protected static SkillBaseAttribute skillAttr;

    protected override void Start()
    {
        base.Start();

        Hero hero = Hero.GetInstance();

        if ( hero.HasBehaviorState(ActorBuffState.eAllImmune)
             || hero.HasBehaviorState(ActorBuffState.ePoisonImmune)
             || hero.HasBehaviorState(ActorBuffState.eDebuffAntiByProp))
            return;

        ////一次性伤害
        hero.ForceTakeMagicHit(2, MagicType.ePoison, false, true);

        // Created once with no mp cost, 3 rounds and value 2; later traps reuse it.
        if (skillAttr == null)
        {
            skillAttr = new SkillBaseAttribute();
            skillAttr.mpCost = 0;
            skillAttr.round = 3;
            skillAttr.val = 2;
        }

        //中毒效果
        if (rootSkill == null)
        {
            rootSkill = MonsterSkillImpBase.AddInst(MonsterActiveSkillType.ePoison, typeof(MPosionSkill)) as MPosionSkill;
        }

        // Each trigger reconfigures the shared skill with this trap's sprite, no caster and the
        // hero as target, so the latest trap's settings apply.
        rootSkill.isTrap = true;

        rootSkill.SetSprite(trapSprite);

        rootSkill.SetSkillAttr(skillAttr);

        rootSkill.SetCoder((Actor)null);

        rootSkill.SetTarget(Hero.GetInstance());

    }
}
