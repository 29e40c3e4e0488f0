/*
 * Round affix that heals the boss found at SetOwner by affectVal each time AutoWork passes the
 * base check while not suspended; with no boss, nothing is healed.
 */
using UnityEngine;

public class CurerBossAffix : RoundAffixBase
{
    protected Monster boss;
    public CurerBossAffix()
    {

    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        boss = GameData.GetExistedBossMonster();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        //治疗BOSS;
        if (!isSuspend)
        {
            Cure();
        }
        return true;
    }

    protected void Cure()
    {
        if (boss != null)
        {
            boss.RestoreHp(affectVal);
        }
    }
}
