/*
 * Applies a one-round sleep effect to each listed monster outside boss rounds. One shared static
 * SleepSkill instance is reconfigured for each monster with a fresh attribute, the hero as caster
 * and that monster as target.
 */
using UnityEngine;
using System.Collections.Generic;

public class SleepExSkill : PropSkillBase
{
	protected static SleepSkill root = new SleepSkill();
	public SleepExSkill():
		base()
	{
		isTargetAll = true;
		isTargetActive = false;
	}
	public override bool CheckIsTrigger (ref string tips)
	{
		if (!base.CheckIsTrigger(ref tips)) {
			return false;
		}
		// Boss rounds refuse the prop without setting tips, unlike the empty-list case below.
		if (GameData.isBossRound) {
			return false;
		}
		if (GameData.GetMonsterListWithoutPetrochemical().Count <= 0) {
			tips = Localization.Get("ppc_no_monster");
			return false;
		}
		
		return true;
	}
	public override bool DoWork ()
	{
		base.DoWork ();
		List<Monster> monsters = GameData.GetMonsterListWithoutPetrochemical();
		Monster monster = null;
		SkillBaseAttribute attr = null;
		for (int i = 0; i < monsters.Count; i++) {
			monster = monsters[i];
			if (monster == null || monster.state == ActorState.eDied) {
				continue;
			}
			attr = new SkillBaseAttribute();
			attr.mpCost = 0;
			attr.round = 1;

			root.isEffectFromAttr = true;
			root.IsNeedCalcHurt = false;
			root.SetSkillAttr(attr);
			root.SetCoder(Hero.GetInstance());
			root.SetTarget(monster);
		}
		return true;
	}
}
