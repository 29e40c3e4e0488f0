/*
 * A prop that petrifies a living non-boss monster. It sets the petrochemical debuff, recomputes
 * the grid around the monster and hides its attack range. CheckSkillCanEffectMonster also rejects
 * boss rounds and monsters that hold a key.
 */
using UnityEngine;

public class PetrochemicalSkill : PropSkillBase
{
    public PetrochemicalSkill() : base()
    {
        isTargetActive = false;
    }

    public override bool DoWork()
    {
        base.DoWork();
        // The target is cast to Monster for the boss check. The key check is made only in
        // CheckSkillCanEffectMonster, not here.
        if (target != null && target.state != ActorState.eDied && (target as Monster).monsterLvlType != MonsterLevelType.eBoss)
        {
            target.SetBehaviorState(ActorDebuffState.ePetrochemical, true);
            GridWork.RenovateMatrixSurroundings((int)target.matrixPos.x, (int)target.matrixPos.y, true, false, false);

            Monster monster = target as Monster;
            if (monster != null)
            {
                monster.ShowRange(false);
            }
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return (monster != null && monster.state != ActorState.eDied && !GameData.isBossRound &&
            !monster.isHasKey);
    }
}
