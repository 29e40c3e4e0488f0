/*
 * Makes the target invisible, plays a smoke effect and recomputes the grid around every living
 * monster. UnInit removes the invisibility and recomputes the grid only around living close-range
 * monsters.
 */
using UnityEngine;

public class InvisibleSkill : PropSkillBase
{
    public InvisibleSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        target.SetBehaviorState(ActorBuffState.eInvisible);
        SkillFxManager.PlaySmokePuff();

        foreach (Monster monster in GameData.monsterList)
        {
            if (monster != null && monster.state != ActorState.eDied)
            {
                // Applying invisibility passes the flags true, false, true, while UnInit passes
                // true, true, false. These two calls must be changed together.
                GridWork.RenovateMatrixSurroundings((int)monster.matrixPos.x, (int)monster.matrixPos.y, true, false, true);
            }
        }
        return true;
    }

    /// <summary>
    /// This method is static, and the actor to restore is passed in explicitly.
    /// </summary>
    public static void UnInit(Actor target)
    {
        target.ResetBehaviorState(ActorBuffState.eInvisible);
        foreach (Monster monster in GameData.monsterList)
        {
            if (monster != null && monster.state != ActorState.eDied && monster.rangeMode == AttackRange.eClose)
            {
                GridWork.RenovateMatrixSurroundings((int)monster.matrixPos.x, (int)monster.matrixPos.y, true, true, false);
            }
        }
    }
}
