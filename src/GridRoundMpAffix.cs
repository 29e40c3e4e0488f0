/*
 * On each AutoWork that passes the base check while not suspended, restores affectVal MP,
 * truncated to an int, to the owner, which is itself.
 */
using UnityEngine;

//行 每回合恢复X点魔力
public class GridRoundMpAffix : GridRoundAffixBase
{
    public GridRoundMpAffix()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (!isSuspend)
        {
            owner.RestoreMp((int)affectVal);
            Debug.Log("GridRoundMpAffix trigger!");
        }
        return true;
    }
}
