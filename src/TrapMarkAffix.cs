/*
 * Init goes straight through AutoWork. When the level-load base allows it, every trap is revealed
 * through the help behavior. UnInit only defers to the base.
 */
using UnityEngine;

//金 无敌 本层显示陷阱位置（只有挑战关到达大摆烂才会出现陷阱，本词条用处不大）
public class TrapMarkAffix : LevelLoadAffixBase
{
    public TrapMarkAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        return AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        HelpBehavior.GetInstance().ShowAllTrap();
        Debug.Log("TrapMarkAffix trigger!");
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
    }
}
