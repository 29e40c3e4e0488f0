/*
 * Buff that makes the coder immune to physical attacks. Init sets ePhysicalImmune on the coder and
 * the global buff flag to 1, then runs the first DoWork; EndWork clears both.
 */
using UnityEngine;

public class BlockPhysicSkill : MultiTargetsSkillBase{
    public BlockPhysicSkill(){
        isNeedActualInst = true;
        isPassiveSkill = true;
        buffType = BuffType.eBuff;
    }
    protected override bool Init () {
        if (!base.Init ()) {
            return false;
        }
        coder.SetBehaviorState (ActorBuffState.ePhysicalImmune);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.ePhysicalImmune, 1);
        DoWork ();
        return true;
    }

    public override bool DoWork () {
        if (!base.DoWork ()) {
            return false;
        }

        // 单体防护判断
        if (coder.attackActor == null || coder.attackActor.attackMode == AttackMode.eMagicAttack){
            if (isUsed){
                roundLeft++;
            }
        }
        if ((!isUsed && !isUsedByOther) || (!isUsed && isUsedByOther)) {
            isUsed = true;
        }
        return true;
    }

    public override void EndWork () {
        coder.ResetBehaviorState (ActorBuffState.ePhysicalImmune);
        BuffManagerBase.GetInstance().setBuff(ActorBuffState.ePhysicalImmune, 0);
    }
}
