/*
 * When the effect ends, destroys its object and starts a random dungeon four levels past the
 * current task.
 */
using UnityEngine;

public class TransferPalaceFx : FxWorkBase
{
    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);

        int curLevel = GameData.GetCurrentTask();
        int enderLevel = 4 + curLevel;

        // Example: task 18 gives 22, which is capped to 20; task 20 gives 24, which is kept.
        if (curLevel < 20 && enderLevel > 20)
        {
            enderLevel = 20;
        }
        else if (curLevel < 50 && enderLevel > 50)
        {
            enderLevel = 50;
        }


        DiabloScene.StartRandomDungeon(enderLevel);
    }
}
