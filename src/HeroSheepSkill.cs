/*
 * Turns one monster target into a sheep, once. It refuses bosses, elites, monsters already sheep
 * or fully immune, and any target while NewbieGuideLv is above zero.
 */
using UnityEngine;

public class HeroSheepSkill : MultiTargetsSkillBase 
{
	public HeroSheepSkill()
	{
	}
	
	public override bool CheckIsTrigger(Actor actor)
	{
		if(((Monster)actor).monsterLvlType == MonsterLevelType.eBoss
		  || ((Monster)actor).monsterLvlType == MonsterLevelType.eElite
		  || ((Monster)actor).HasBehaviorState(ActorDebuffState.eSheep)
		  || ((Monster)actor).HasBehaviorState(ActorBuffState.eAllImmune)
		  || GameData.NewbieGuideLv > 0)
		{
			return false;
		}

		return base.CheckIsTrigger(actor);
	}

	protected override bool Init()
	{
		if(!base.Init())
        {
            return false;
        }

		DoWork();
		
		return true;
	}
	
	public override bool DoWork()
	{   
		if(CheckIsNotUsed() && !isHaveUsed)
		{
			isHaveUsed = true;
			SetEffect();
		}
		
		return base.DoWork();
	}

	/// <summary>
	/// Zeroes the resistance rate and cuts attack by half, applies DecreaseHP(0.5F), then sets the
	/// sheep state and key-rule armor and resistance. Finally it swaps the avatar sprite to the
	/// sheep skin.
	/// </summary>
	protected void SetEffect()
	{
		targetActor.baseAttr.extAttr.resistRate = 0f;
		
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.atkRate = -0.5f;
		
		targetActor.AddAttribute(attr, true);
		targetActor.DecreaseHP(0.5F);
		targetActor.SetArmorRate(1f);

		targetActor.SetBehaviorState(ActorDebuffState.eSheep, true);
		targetActor.SetArmorByKeyRule();
		targetActor.SetResistByKeyRule();

		Monster m = targetActor as Monster;
		if (m != null)
		{
			m.normalSkinConfigName = "monster_sheep";
			m.avatarComponent.spriteName = "monster_sheep";
		}

		SkillFxManager.PlaySheepSmoke(targetActor.transform.localPosition);
	}

	public override bool CheckSkillCanEffectMonster(Monster monster)
	{
		// Once used, the skill reports that it can affect no monster.
		return CheckIsTrigger(monster) && !isHaveUsed;
	}
}
