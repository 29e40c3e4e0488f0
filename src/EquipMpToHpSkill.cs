/*
 * Restores attr.val HP to the target hero in DoWork. While the coder's ActorCantRevive returns
 * true, SetTarget is skipped entirely, with no Init and no cooldown.
 */
using UnityEngine;

public class EquipMpToHpSkill : SkillBase{
    public EquipMpToHpSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
    }

    public override void SetTarget(Actor actor) {
        if (coder.ActorCantRevive ()) {
            return;
        }

        base.SetTarget(actor);
    }

    public override bool DoWork () {
        Hero hero = (Hero) target;
        if (hero != null) {
            hero.RestoreHp (attr.val, 0);
            isUsed = true;
            AutoWork ();
        }
        return base.DoWork ();
    }
}
