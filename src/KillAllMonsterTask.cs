/*
 * A kill-all task that waits for the kill count to match the monster list, then sets the static
 * isCompleted flag and the level-cleared condition. After that it either plays the darken effect
 * when a skill is pending, or marks all monsters killed and shows the dungeon reward.
 */
using System.Collections.Generic;
using UnityEngine;

public class KillAllMonsterTask : RandomTask
{
    public static bool isCompleted = false;

	public override void Begin()
	{
		base.Begin();

		isCompleted = false;
		GameData.evcList[QuestEventCondType.eIsLevelCleared] = false;
	}
	
	public override bool IsDone()
	{
		if (GameData.currentKilled == GameData.monsterList.Count)
			return true;
		return false;
	}	

	public override void OnMonsterDied(MonsterBase monster)
	{
		if (IsDone ()) 
		{
            isCompleted = true;
			GameData.evcList[QuestEventCondType.eIsLevelCleared] = true;

            if (GameData.needSkillSoon)
            {
                SkillFxManager.DarkenFx();
            }
            else
            {
                GameData.SetAllMonsterKilled();

                List<BonusAttribute> useList = GameData.GetInitBonusList();
                CommonTooltip.Instance.ShowDungeonReward(true, useList);

            }
            
        }
	}
}
