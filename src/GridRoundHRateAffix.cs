using UnityEngine;

//行 每翻开一个格子时恢复X%的生命
public class GridRoundHRateAffix : GridRoundAffixBase
{
    public GridRoundHRateAffix()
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
            // A float is a rate of the life, as in HpIncRateByKillAffix.
            owner.RestoreHp(affectVal);
            Debug.Log("GridRoundHRateAffix trigger!");
        }
        return true;
    }
}
