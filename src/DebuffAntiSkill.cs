/*
 * Buff that sets eDebuffAntiByProp on the coder and the matching global buff flag in Init, and
 * clears both in EndWork; DoWork only counts rounds.
 */
using UnityEngine;

public class DebuffAntiSkill : SkillBase{
    public DebuffAntiSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
        buffType = BuffType.eBuff;
    }

    protected override bool Init () {
        if (!base.Init ()) {
            return false;
        }
        coder.SetBehaviorState(ActorBuffState.eDebuffAntiByProp);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDebuffAntiByProp, 1);

        // After a successful base.Init, isUsed is always false, so this always sets it.
        // base.DoWork therefore decrements from the first call, and round 2 lasts two DoWork
        // calls.
        if (isUsedByOther || !isUsed) {
            isUsed = true;
        }
        return true;
    }
    public override bool DoWork() {
        if (!base.DoWork ()){
            return false;
        }
        return true;
    }

    public override void EndWork() {
        coder.ResetBehaviorState(ActorBuffState.eDebuffAntiByProp);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDebuffAntiByProp, 0);
    }
}
