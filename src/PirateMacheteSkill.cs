/*
 * A prop that decreases a living, wounded non-boss monster's HP by its full maximum. Monsters at
 * full health and bosses are excluded.
 */
using UnityEngine;

public class PirateMacheteSkill : PropSkillBase
{
    public PirateMacheteSkill() : base()
    {
    }
    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            Monster targetMonster = target as Monster;
            if (targetMonster.monsterLvlType != MonsterLevelType.eBoss
                && targetMonster.attrHpPercent != 1)
            {
                targetMonster.DecreaseHP(targetMonster.attrHpMax, false, false);
                return true;
            }
        }
        return false;
    }

    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        return (monster != null && 
            monster.state != ActorState.eDied && 
            monster.monsterLvlType != MonsterLevelType.eBoss &&
            monster.attrHpPercent != 1);
    }
}
