/*
 * Buff that puts eBlockAll on the coder and runs its first DoWork straight from Init; EndWork
 * lifts the state.
 */
using UnityEngine;

public class BlockAllSkill : MultiTargetsSkillBase{
    public BlockAllSkill(){
        isNeedActualInst = true;
        isPassiveSkill = true;
        buffType = BuffType.eBuff;
    }

    protected override bool Init () {
        if (!base.Init ()) {
            return false;
        }

        coder.SetBehaviorState (ActorBuffState.eBlockAll);
        DoWork ();
        return true;
    }

    public override bool DoWork () {
        if (!base.DoWork ()) {
            return false;
        }

        // 单体防护判断
        if (coder.attackActor == null && isUsed){
            roundLeft++;
        }
        // Both halves reduce to !isUsed.
        if ((!isUsed && !isUsedByOther) || (!isUsed && isUsedByOther)) {
            isUsed = true;
        }
        return true;
    }

    public override void EndWork () {
        coder.ResetBehaviorState (ActorBuffState.eBlockAll);
    }
}
