/*
 * Active debuff that puts a monster to sleep. Init refreshes the grid around it and sets eSleep.
 * EndWork clears eSleep and, for close-range monsters, refreshes the grid again with other flags.
 */
using UnityEngine;

public class SleepSkill : MultiTargetsSkillBase{
    public SleepSkill(){
        buffType = BuffType.eDebuff;
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsed) {
            isUsed = true;
        }

        // In a round where the monster is not hit, this adds back what base.DoWork took, so the
        // sleep does not wear off. A hit takes one more; for example, roundLeft 3 becomes 1.
        if (!target.isBeHited){
            roundLeft++;
        }
        else{
            roundLeft--;
        }
        return true;
    }

    protected override bool Init () {
        if (!base.Init ()) {
            return false;
        }
        Monster monster = target as Monster;
        GridWork.RenovateMatrixSurroundings((int) monster.matrixPos.x, (int) monster.matrixPos.y, true, false, true);
        monster.SetBehaviorState (ActorDebuffState.eSleep, true);
        return true;
    }

    public override void EndWork(){
        base.EndWork ();
        Monster monster = target as Monster;
        monster.ResetBehaviorState (ActorDebuffState.eSleep);

        if (monster.rangeMode == AttackRange.eClose){
            GridWork.RenovateMatrixSurroundings((int) monster.matrixPos.x, (int) monster.matrixPos.y, true, true, false);
        }
    }
}
