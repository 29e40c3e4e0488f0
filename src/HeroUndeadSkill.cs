/*
 * Makes the parent actor undead, with its buff icon shown, from Init until EndWork. Init also
 * deals fire damage equal to 30% of the actor's attack, rounded up, to every living monster.
 */
using UnityEngine;

public class HeroUndeadSkill : SkillBase 
{
	public HeroUndeadSkill()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
		this.buffType = BuffType.eBuff;
	}
	
	protected override bool Init()
	{
		if(!base.Init())
        {
            return false;
        }

		parentActor.SetBehaviorState(ActorBuffState.eUndead);

		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eUndead,1);

		SetEffect();

		if(!isHaveUsed)
		{
			isHaveUsed = true;
		}	

		return true;
	}
	
	public override bool DoWork()
	{   
		if(!base.DoWork())
		{
			return false;
		}
		
		return true;
	}	
	
	
	protected void SetEffect()
	{	
		var monsters = GameData.GetAllMonsters();
		for (int id = 0; id < monsters.Count; id++)
		{
			var monster = monsters[id];
			if (monster != null && monster.state != ActorState.eDied)
			{
				// Example: atk 45 gives ceil(13.5) = 14 fire damage to each living monster.
				monster.TakeMagicDamage(Mathf.CeilToInt(parentActor.atk * 0.3f), MagicType.eFire, false, true);
			}
		}
	}
	
	public override void EndWork()
	{   
		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eUndead,0);

		parentActor.ResetBehaviorState(ActorBuffState.eUndead);
	}
}
