/*
 * Wraps a SkillBase built by GenerateSkill. On each call where the trigger roll and
 * CheckTriggerState pass, it casts that skill on the hero with the owner as coder and spends one
 * trigger.
 */
using UnityEngine;

public abstract class MonsterSkillBySkillBase : MonsterSkillBase {
    // 伤害技能
    public bool isNeedAtk = false;
    protected SkillBase skill;

    protected SkillBaseAttribute GetSkillAttribute () {
        SkillBaseAttribute attr = new SkillBaseAttribute ();
        // An mpCost of 0 means SkillBase.Init takes no MP from the monster.
        attr.mpCost = 0;
        attr.round = this.attr.round;
        attr.val = this.attr.val;

        attr.skillName = this.attr.skillName;
        attr.skillDetail = this.attr.skillDetail;
        return attr;
    }

    protected virtual bool CheckTriggerState () {
        // With isNeedAtk set, the skill fires only while the owner has a beAttackActor.
        if (isNeedAtk) {
            if (owner.beAttackActor != null) {
                return true;
            }
            else {
                return false;
            }
        }

        return true;
    }

    public abstract void GenerateSkill ();

    public override bool DoWork () {
        if (!isUsed) {
            isUsed = true;
            GenerateSkill ();
        }

        if (skill != null && CommonUtils.IsHit (attr.triggerRate) && CheckTriggerState ()) {
            // isSummoner makes a MultiTargetsSkillBase keep one child instance per target.
            skill.isSummoner = true;
            skill.isNeedUpdatedisplay = false;
            skill.SetSkillAttr (GetSkillAttribute ());
            skill.SetCoder (owner);
            skill.SetTarget (GetTargetHero ());
            skill.AutoWork ();
            DecTriggerCount ();
        }

        return base.DoWork ();
    }
}
