/*
 * Debuff that marks the target as poisoned in Init and clears the mark in EndWork. Each round it
 * deals attr.val poison magic damage, truncated to int.
 */
using UnityEngine;

public class PoisonSkill : MultiTargetsSkillBase{
    public PoisonSkill(){
        isPassiveSkill = true;
        buffType = BuffType.eDebuff;
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        // A fresh activation deals no damage on its first call. A re-trigger and every later round
        // deal damage; for example, val 4.7 gives 4 per round.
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
        target.ResetBehaviorState (ActorDebuffState.ePoison);
    }
    protected void SetEffect(int dmg){
        target.TakeMagicDamage (dmg, MagicType.ePoison, false, true);
    }

    protected override bool Init () {
        if (!base.Init ()) {
            return false;
        }

        target.SetBehaviorState (ActorDebuffState.ePoison, true);
        return true;
    }
}
