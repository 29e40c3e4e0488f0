/*
 * Restores attr.val MP to the target hero on each DoWork, before the round check. While the coder
 * ActorHasBuff, SetTarget does nothing at all, not even Init.
 */
using UnityEngine;

public class EquipHptoMpSkill : SkillBase{
    public EquipHptoMpSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
    }

    public override void SetTarget(Actor actor) {
        if (coder.ActorHasBuff()) {
            return;
        }

        base.SetTarget(actor);
    }

    public override bool DoWork () {
        Hero hero = (Hero) target;
        if (hero != null) {
            hero.RestoreMp (attr.val, 0);
            isUsed = true;
        }
        return base.DoWork ();
    }
}
