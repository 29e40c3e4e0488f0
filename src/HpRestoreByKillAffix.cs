/*
 * When a kill is confirmed and the trigger roll hits, restores the owner's hp by affectVal
 * truncated to an int, so 7.9 restores 7.
 */
using UnityEngine;

//行 击杀目标后回复已损失生命的X%
public class HpRestoreByKillAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (target == null)
        {
            return false;
        }
        if (target.state == ActorState.eDied && CommonUtils.IsHit(attr.triggerRate))
        {
            owner.RestoreHp((int)affectVal);
        }
        return true;
    }
}
