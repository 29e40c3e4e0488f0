/*
 * Once per level, when a target dies while the owner's hp ratio is at or below 0.15, calls
 * RestoreHp on the owner with 0.5f and marks the affix used.
 */
using UnityEngine;

//行 角色重伤之下可以被击杀1次，回复量为50%生命, 触发后失效
public class HpRestoreExAffix : CombatAttackAffixBase
{
    public HpRestoreExAffix()
    {
        isClearByLevel = true;
        isResetByLevel = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // The boundary is inclusive: a ratio of 0.15 qualifies, but 0.16 does not.
        if (owner.attrHpPercent <= 0.15f && target.state == ActorState.eDied && !isUsed)
        {
            owner.RestoreHp(0.5f);
            isUsed = true;
        }
        return true;
    }

    protected override void UnInit()
    {
        // The base teardown runs only when the owner is dead; in every case the affix is re-armed.
        if (owner.state == ActorState.eDied)
        {
            base.UnInit();
        }
        isUsed = false;
    }

    public override void ResetTarget()
    {
        isUsed = false;
    }
}
