/*
 * Sets eHitCall on the coder on every DoWork while rounds remain; EndWork leaves the state in
 * place.
 */
using UnityEngine;

public class EquipHitSkill : SkillBase{
    public EquipHitSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsed) {
            isUsed = true;
        }
        coder.SetBehaviorState(ActorBuffState.eHitCall);
        return true;
    }
    public override void EndWork(){
    }
}
