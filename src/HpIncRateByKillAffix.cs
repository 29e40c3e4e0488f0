/*
 * When the target has died and the trigger roll hits, restores the owner's hp by affectVal as a
 * float, without truncation.
 */
using UnityEngine;

//行 增加X%杀敌额外奖励词条
public class HpIncRateByKillAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (target == null)
        {
            return false;
        }
        if (target.state == ActorState.eDied && CommonUtils.IsHit(attr.triggerRate))
        {
            owner.RestoreHp(affectVal);
        }
        return true;
    }
}
