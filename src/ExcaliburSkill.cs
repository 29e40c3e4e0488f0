/*
 * A prop skill that marks a living non-boss monster with the forced-hurt debuff and plays the holy
 * sword effect. CheckSkillCanEffectMonster uses the same alive and non-boss rules, so a monster
 * passes both checks or neither.
 */
using UnityEngine;

public class ExcaliburSkill : PropSkillBase
{
    public ExcaliburSkill() : base()
    {
    }
    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            Monster targetMonster = target as Monster;
            // A boss target makes DoWork return false with no change.
            if (targetMonster.monsterLvlType != MonsterLevelType.eBoss)
            {
                targetMonster.SetBehaviorState(ActorDebuffState.eForceBeHurted, true);
                SkillFxManager.PlayHolySword(targetMonster);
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
