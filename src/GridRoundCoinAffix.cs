/*
 * On each AutoWork that passes the base check while not suspended, gives the owner affectVal
 * coins, truncated to an int; the constructor sets isTargetSelf.
 */
using UnityEngine;

//行 每回合获得X金币
public class GridRoundCoinAffix : GridRoundAffixBase
{
    public GridRoundCoinAffix()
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
            owner.ChangeGoldCoins((int)affectVal);
            Debug.Log("GridRoundCoinAffix trigger!");
        }
        return true;
    }
}
