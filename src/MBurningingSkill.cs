/*
 * A monster burn on a human target. The first run records the attacker's last attack damage as the
 * base and turns on the bleed debuff display. Later runs deal fire magic damage equal to that base
 * times the attribute value, rounded up. EndWork turns the bleed display off.
 */
using UnityEngine;

public class MBurningingSkill : MonsterSkillImpBase
{
    protected int dmgBase;

    public MBurningingSkill()
    {
        targetMustBeHuman = true;
    }

    public override bool DoWork()
    {
        if (!base.DoWork())
        {
            return false;
        }

        if (!isHaveUsed && !inHighLight)
        {
            dmgBase = parentActor.LastAttackDmg;
            isHaveUsed = true;
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eBleed, 1);
            return true;
        }
        // In highlight, the first run only records the base, without setting the bleed debuff or
        // dealing damage.
        if (inHighLight && !isHaveUsed)
        {
            dmgBase = parentActor.LastAttackDmg;
            isHaveUsed = true;
        }
        else
        {
            SetEffect(attr.val);
        }
        return true;
    }

    protected void SetEffect(float rate)
    {
        // Example: a base of 13 and a rate of 0.5 give 6.5, which rounds up to 7.
        int hpVal = Mathf.CeilToInt(dmgBase * rate);
        target.TakeMagicDamage(hpVal, MagicType.eFire, false, true);
    }

    public override void EndWork()
    {
        base.EndWork();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eBleed, 0);
    }
}
