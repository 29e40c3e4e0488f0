using UnityEngine;

//行 攻击前X%几率使本次攻击致命
public class CriticalCallAffix : CombatBeforeAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // The buff makes the next hit critical and is used up by it, as the critical call prop does.
        if (CommonUtils.IsHit(attr.triggerRate))
        {
            owner.SetBehaviorState(ActorBuffState.eCriticalCall);
            Debug.Log("CriticalCallAffix trigger!");
        }
        return true;
    }
}
