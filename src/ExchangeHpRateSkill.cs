/*
 * For a living target, moves the difference in HP percentage away from whichever of the owner and
 * the target has the higher percentage. That actor loses the difference through DecreaseHP, and
 * the other gains it through RestoreHp with a second argument of 1.
 */
using UnityEngine;

public class ExchangeHpRateSkill : PropSkillBase
{
    public ExchangeHpRateSkill() : base()
    {
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            float targetHpP = target.attrHpPercent;
            float owerHpP = owner.attrHpPercent;
            // Example: an owner at 0.3 and a target at 0.7 give -0.4, so the owner is restored by
            // 0.4 and the target decreased by 0.4. Equal percentages change nothing, but the
            // method still returns true.
            float subHpP = owerHpP - targetHpP;

            if(subHpP < 0)
            {
                owner.RestoreHp(-subHpP, 1);
                target.DecreaseHP(-subHpP);
            }
            else if(subHpP > 0)
            {
                owner.DecreaseHP(subHpP);
                target.RestoreHp( subHpP, 1);
            }
            return true;
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return (monster != null &&
            monster.state != ActorState.eDied);
    }
}
