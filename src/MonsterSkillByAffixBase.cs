/*
 * On its first DoWork, builds an affix skill through GenerateAffix and attaches it to the hero,
 * owned by this monster, with attributes copied from attr.
 */
using UnityEngine;

public abstract class MonsterSkillByAffixBase : MonsterSkillBase {
    // 词缀技能实体
    protected AffixSkillBase affixSkill;

    protected AffixBaseAttribute GetAffixAttribute () {
        AffixBaseAttribute attr = new AffixBaseAttribute ();
        // minVal and maxVal are equal, so the affix value is fixed at attr.val.
        attr.maxVal = attr.minVal = this.attr.val;
        attr.triggerRate = this.attr.triggerRate;
        // 词条技能的回合数最好大于等于技能的回合数
        attr.round = this.attr.round;
        return attr;
    }

    public abstract void GenerateAffix ();

    public override bool DoWork () {
        // Every later call spends one trigger, detaches the affix from its target and returns
        // false, so AutoWork runs EndWork.
        if (!isUsed) {
            isUsed = true;
            GenerateAffix ();
        }
        else {
            DecTriggerCount ();
            // 技能需要持续若干回合，当新的技能生效时，把之前的技能状态清空。
            if (affixSkill != null) {
                affixSkill.RemoveTarget ();
            }
            return false;
        }

        if (affixSkill != null) {
            affixSkill.SetAffixAttr (GetAffixAttribute ());
            affixSkill.SetOwner (owner);
            affixSkill.SetTarget (GetTargetHero ());
        }

        return base.DoWork ();
    }
}
