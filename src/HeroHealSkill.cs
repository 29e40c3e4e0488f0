/*
 * Heals the target once, as soon as Init succeeds, by 10% of max HP plus twice the total stamina,
 * rounded up.
 */
using UnityEngine;

public class HeroHealSkill : SkillBase
{
	protected float hurtRatePlus;

	public HeroHealSkill()
	{
		this.isTargetSelf = true;
		this.isSkillEffectTeammates = true;
		this.isSkillEnabled = true;
	}
	
	protected override bool Init()
	{
		if (!base.Init())
		{
			return false;
		}
		this.DoWork();
		return true;
	}

	public override bool DoWork()
	{
		if (this.CheckIsNotUsed() && !this.isHaveUsed)
		{
			// Example: 200 max HP and 15 stamina give ceil(20 + 30) = 50 HP.
			int healValue = Mathf.CeilToInt(targetActor.attrHpMax * 0.1f + targetActor.GetAttrValueByAction(AttrOperateAction.eGetAll).stamina * 2f);
			targetActor.RestoreHp(healValue);
			SkillFxManager.PlayHeal();

			isHaveUsed = true;
		}
		return true;
	}
}
