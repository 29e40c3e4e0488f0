/*
 * A prop that cuts a living non-boss monster's HP by the effect value's share of its maximum HP,
 * rounded up, after marking the monster with the forced-hurt debuff.
 */
using UnityEngine;

public class ScalpelSkill : PropSkillBase
{
    public ScalpelSkill() : base()
    {
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            Monster targetMonster = target as Monster;
            if (targetMonster.monsterLvlType != MonsterLevelType.eBoss)
            {
                // Forced damage is set before DecreaseHP so the cut applies at once.
                targetMonster.SetBehaviorState(ActorDebuffState.eForceBeHurted, true);
                // Example: a max HP of 250 and an effect value of 0.3 give 75, while 0.33 gives
                // 82.5, which rounds up to 83.
                targetMonster.DecreaseHP(Mathf.CeilToInt(targetMonster.attrHpMax * attr.effectVal), false, false);
                return true;
            }
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return (monster != null && monster.state != ActorState.eDied && monster.monsterLvlType != MonsterLevelType.eBoss);
    }
}
