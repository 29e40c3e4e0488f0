using UnityEngine;

//行 被攻击时X%几率降低攻击者的护甲一级
public class ArmorSunderRateAffix : CombatBeAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // target is the attacker; the sunder wipes its armour for its next armour check.
        if (CommonUtils.IsHit(affectVal))
        {
            target.SetBehaviorState(ActorDebuffState.eArmorSunderCall, true);
            Debug.Log("ArmorSunderRateAffix trigger!");
        }
        return true;
    }
}
