/*
 * A prop skill that plays the flying knife effect on a living ranged monster that is not a boss.
 */
using UnityEngine;

public class FlyCutterSkill : PropSkillBase
{
    public FlyCutterSkill() : base()
    {
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (target != null && target.state != ActorState.eDied)
        {
            Monster targetMonster = target as Monster;
            if (targetMonster.rangeMode == AttackRange.eRemote && targetMonster.monsterLvlType != MonsterLevelType.eBoss)
            {
                SkillFxManager.PlayFlyKnife(targetMonster);
                return true;
            }
        }
        return false;
    }


    public override bool CheckSkillCanEffectMonster(Monster monster)
    {
        // This check tests the round's boss flag, while DoWork tests the monster's own level type.
        // As a result, a ranged non-boss monster in a boss round fails here.
        return (monster != null && monster.state != ActorState.eDied && monster.rangeMode == AttackRange.eRemote && !GameData.isBossRound);
    }
}
