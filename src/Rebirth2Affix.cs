/*
 * On death, if the trigger roll hits, revives the owner at affectVal divided by a divisor that
 * doubles after each revive. Mp is then refilled by the remaining share, and uninit resets the
 * divisor to 1.
 */
using UnityEngine;

//行 角色死亡时70%复活，在新一轮挑战中以当时生命值80%复活2次
public class Rebirth2Affix : DiedAffixBase
{
    protected int mutiple = 1;

    public Rebirth2Affix()
    {
        isRebirth = true;
    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (owner.state == ActorState.eDied && CommonUtils.IsHit(attr.triggerRate))
        {
            // With affectVal 0.8, revives go to 0.8, then 0.4, then 0.2. Mp gets (1-val) of its
            // maximum, floored.
            float val = affectVal/mutiple;
            owner.Revive(val);
            owner.RestoreMp(Mathf.FloorToInt((1-val) * owner.mpMaxVal));
            mutiple *= 2;
            Debug.Log("Rebirth => back to life");
        }
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        mutiple = 1;
    }
}
