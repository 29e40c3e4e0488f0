/*
 * When the owner is attacked and the trigger roll succeeds, restores the truncated affectVal of
 * mp. This happens only while an attacker is recorded.
 */
using UnityEngine;

//行 受到攻击时概率回复英雄X点彩球值
public class MpRestoreByBeAtkAffix : CombatBeAttackAffixBase
{
    public MpRestoreByBeAtkAffix()
    {
        isTargetSelf = true;
    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if ( CommonUtils.IsHit(attr.triggerRate) && owner.attackActor != null)
        {
            owner.RestoreMp((int)affectVal);
        }
        return true;
    }
}
