/*
 * A prop skill that starts a random dungeon one task past the current one, and is refused during
 * boss rounds.
 */
using UnityEngine;

public class DrillSkill : PropSkillBase
{
    public DrillSkill() : base()
    {
        isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if(!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        if (GameData.isBossRound)
        {
            tips = Localization.Get("ppc_boss");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        // The boss check is repeated here, so DoWork returns false even when it is called without
        // CheckIsTrigger.
        if (GameData.isBossRound)
        {
            return false;
        }
        // Example: with current task 4, the dungeon starts for task 5.
        DiabloScene.StartRandomDungeon(GameData.GetCurrentTask() + 1);
        return true;
    }
}
