/*
 * Debuff that marks the target as bleeding in Init and clears the mark in EndWork. On each round
 * it removes a flat attr.val HP, truncated to int.
 */
using UnityEngine;

public class BleedingSkill : MultiTargetsSkillBase{
    public BleedingSkill(){
        isPassiveSkill = true;
        buffType = BuffType.eDebuff;
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        // A fresh activation deals no damage on its first call. A re-trigger (isUsedByOther) and
        // every later round deal damage; for example, val 3.9 takes 3 HP per round.
        if (!isUsed && !isUsedByOther){
            isUsed = true;
        }
        else if (!isUsed && isUsedByOther){
            isUsed = true;
            int currDmg = (int) attr.val;
            SetEffect(currDmg);
        }
        else {
            int currDmg = (int) attr.val;
            SetEffect(currDmg);
        }
        return true;
    }
    public override void EndWork(){
        target.ResetBehaviorState (ActorDebuffState.eBleed);
    }
    protected void SetEffect(int dmg){
        target.DecreaseHP (dmg, false, false);
    }
    protected override bool Init () {
        if (!base.Init ()) {
            return false;
        }

        target.SetBehaviorState (ActorDebuffState.eBleed, true);
        return true;
    }
}
