/*
 * Buff that keeps eBlockCall set on the coder while it runs, starting with a DoWork called from
 * Init, and clears it in EndWork.
 */
using UnityEngine;

public class BlockSkill : MultiTargetsSkillBase{
    public BlockSkill(){
        isNeedActualInst = true;
        isPassiveSkill = true;
        buffType = BuffType.eBuff;
    }

    protected override bool Init () {
        if (!base.Init ()) {
            return false;
        }

        DoWork () ;
        return true;
    }

    public override bool DoWork () {
        if (!base.DoWork ()) {
            return false;
        }

        // 单体防护判断
        if (coder.blockType != ActorBuffState.eBlockCall && isUsed){
            roundLeft++;
        }
        if ((!isUsed && !isUsedByOther) || (!isUsed && isUsedByOther)) {
            isUsed = true;
        }
        coder.SetBehaviorState (ActorBuffState.eBlockCall);
        return true;
    }

    public override void EndWork () {
        coder.ResetBehaviorState (ActorBuffState.eBlockCall);
    }
}
