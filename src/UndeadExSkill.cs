/*
 * Buff that sets eUndeadEx on the coder and the matching global buff flag in Init, and clears both
 * in EndWork; DoWork only counts rounds.
 */
using UnityEngine;

public class UndeadExSkill : SkillBase{
    public UndeadExSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
        buffType = BuffType.eBuff;
    }

    protected override bool Init () {
        if (!base.Init ()) {
            return false;
        }
        coder.SetBehaviorState(ActorBuffState.eUndeadEx);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eUndeadEx, 1);

        // After a successful base.Init, isUsed is always false, so this always sets it, and
        // base.DoWork decrements from the first call.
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
        coder.ResetBehaviorState(ActorBuffState.eUndeadEx);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.eUndeadEx, 0);
    }
}
