/*
 * Fires a volley of missiles once, when Init succeeds, from a coroutine on the parent actor. It
 * triggers only while at least one monster exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroMissileSkill : SkillBase 
{	
	public HeroMissileSkill()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
	}
	
	public override bool CheckIsTrigger(Actor actor)
	{        
        if(GameData.GetAllMonsters().Count < 1)
        {
            return false;
        }
        
		return true;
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
			DoAttack();
			isHaveUsed = true;
		}
		
		return base.DoWork();
	}	
		
	protected void DoAttack()
	{
		parentActor.StartCoroutine(ShowFx());
	}
	
	IEnumerator ShowFx()
	{
		int damage = Mathf.CeilToInt(0.3f * parentActor.GetDamage(EquipSlot.eMainHand));
		// Example: main-hand damage 25 gives ceil(7.5) = 8 per missile, and a custom count of 2
		// gives 5 throws.
		int throwTimes = 3 + GameData.GetCustomMissileTimes();	
		List<Monster> monsterList = GameData.GetAllMonsters();
		
		
		// The monster list is read once before the loop. A throw that picks a null or dead monster
		// is skipped without waiting, so fewer missiles may land.
		for (int i = 0; i < throwTimes; i++)
		{
			if (monsterList.Count > 0)
			{
				//random get active monster
				int monsterIndex = UnityEngine.Random.Range(0, monsterList.Count);
				Actor monsterToHurt = monsterList[monsterIndex];
				if (monsterToHurt != null && monsterToHurt.state != ActorState.eDied)                    //attack monster
				{	
					// Random.Range(1, 5) yields 1 to 4, and an even or odd draw from 0 to 9 makes
					// the missile an arrow or not with equal odds.
					MagicType magicType = (MagicType)(UnityEngine.Random.Range(1, 5));
					bool isArrow = UnityEngine.Random.Range(0, 10) % 2 == 0 ? true : false;
					
					yield return new WaitForSeconds(0.2f);
					
					SkillFxManager.PlayMissileSkill(parentActor, monsterToHurt, damage, magicType, isArrow);
				}
			}                
		}		
	}
}
