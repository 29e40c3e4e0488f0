using UnityEngine;

// 荆棘皮甲：被攻击时把X倍的伤害反弹给攻击者
public class BounceAffix : CombatBeAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        // Like BounceSkill, but only affectVal of the damage goes back: 7 at 0.5 gives 4.
        int dmg = Mathf.CeilToInt(owner.LastHurtDmg * affectVal);
        if (dmg > 0)
        {
            target.TakeAttackDamage(owner, dmg, EquipSlot.eMainHand, false, true);
        }
        Debug.Log("BounceAffix trigger!");
        return true;
    }
}
