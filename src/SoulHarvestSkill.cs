/*
 * Instantly kills a living target outside boss rounds and raises MagicBltUI's value by effectVal;
 * only non-boss monsters can be chosen.
 */
using UnityEngine;
public class SoulHarvestSkill : PropSkillBase
{
	public SoulHarvestSkill():
		base()
	{
		isTargetActive = false;
	}
	public override bool DoWork ()
	{
		base.DoWork ();
		if (target != null && target.state != ActorState.eDied && !GameData.isBossRound) {
			target.UpdateActorState(ActorState.eDied, true);
			// effectVal is truncated to an int, so 2.7 adds 2.
			MagicBltUI.IncreaseVal((int)attr.effectVal);
			SkillFxManager.CreateSoulBurn(target.transform.localPosition);
			return true;
		}
		return false;
	}
	public override bool CheckSkillCanEffectMonster (Monster monster)
	{
		return monster != null && monster.state != ActorState.eDied && monster.monsterLvlType != MonsterLevelType.eBoss;
	}
}
