/*
 * On a successful trigger roll, deals an extra hit to the target worth affectVal times the owner's
 * main-hand damage, rounded up.
 */
using UnityEngine;

//行 X%概率造成主手武器攻击判定输出X%伤害的追加攻击
public class SecondAttackAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (CommonUtils.IsHit(attr.triggerRate))
        {
            // For example, main-hand damage 17 with affectVal 0.5 gives 8.5, which rounds up to 9.
            int damage = Mathf.CeilToInt(owner.GetDamage(EquipSlot.eMainHand) * affectVal);
            owner.AppendDmgScale(EquipSlot.eMainHand);
            // Only the physical and magic attack modes deal the hit. Any other mode skips it, but
            // the damage scale has already been appended by then.
            if (owner.attackMode == AttackMode.ePhysicalAttack)
            {
                target.TakeAttackDamage(owner, damage, EquipSlot.eMainHand, false, true);
            }
            else if (owner.attackMode == AttackMode.eMagicAttack)
            {
                target.TakeMagicDamage(owner, damage, owner.magicType, EquipSlot.eMainHand, false, true);
            }
            Debug.Log("SecondAttackAffix trigger!");
        }
        return true;
    }
}
