/*
 * A fire-rain buff that triggers only while at least one monster exists. Init makes the parent
 * actor undead and starts the ShowFx coroutine on it, and EndWork clears the undead state. ShowFx
 * spawns two panel effects and six fireballs that fly to the centre, then a burst effect. Next it
 * sends the fireballs along random curved paths from GenerateRandomPath, and finally deals fire
 * damage to every living monster.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroFireRainSkill : SkillBase
{   
	public HeroFireRainSkill()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
		this.buffType = BuffType.eBuff;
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

		parentActor.SetBehaviorState(ActorBuffState.eUndead);
		
		SetEffect();

		if (!isHaveUsed)
		{
			isHaveUsed = true;
			
		}
    
		return true;
	}

    IEnumerator ShowFx()
    {
        GameObject battleLayer3 = Hero.GetInstance().battleLayer3;
        // Without battleLayer3, nothing is shown and no damage is dealt, because the damage step
        // is inside this block.
        if (battleLayer3 != null)
        {
            // Indices 0 to 3 are used below: two panel effects, the fireball effect (used six
            // times) and the burst effect.
            GameObject[] skillFxs = SkillFxManager.LoadHexagramSkillPrefabs();
            //load skill ui
            GameObject skillUi1 = UnityEngine.Object.Instantiate(skillFxs[0]) as GameObject;
            skillUi1.transform.parent = battleLayer3.transform;
            skillUi1.transform.localPosition = Vector3.zero;
            skillUi1.transform.localScale = Vector3.one;

            GameObject skillUi2 = UnityEngine.Object.Instantiate(skillFxs[1]) as GameObject;            
            skillUi2.transform.parent = battleLayer3.transform;
            skillUi2.transform.localPosition = new Vector3(GameMacro.heroPanelX, GameMacro.heroPanelY, 0f);
            skillUi2.transform.localScale = Vector3.one;

			Singleton2Mono<AudioManager>.GetInstance().PlayFireRain1();

            yield return new WaitForSeconds(1f);
            //load foward fx
            GameObject fireBallFlyFx1 = UnityEngine.Object.Instantiate(skillFxs[2]) as GameObject;
            fireBallFlyFx1.transform.parent = battleLayer3.transform;
            fireBallFlyFx1.transform.localPosition = new Vector3(0, 72, 0);
            fireBallFlyFx1.transform.localScale = Vector3.one;

            GameObject fireBallFlyFx2 = UnityEngine.Object.Instantiate(skillFxs[2]) as GameObject;
            fireBallFlyFx2.transform.parent = battleLayer3.transform;
            fireBallFlyFx2.transform.localPosition = new Vector3(0, -72, 0);
            fireBallFlyFx2.transform.localScale = Vector3.one;

            GameObject fireBallFlyFx3 = UnityEngine.Object.Instantiate(skillFxs[2]) as GameObject;
            fireBallFlyFx3.transform.parent = battleLayer3.transform;
            fireBallFlyFx3.transform.localPosition = new Vector3(76, 40, 0);
            fireBallFlyFx3.transform.localScale = Vector3.one;

            GameObject fireBallFlyFx4 = UnityEngine.Object.Instantiate(skillFxs[2]) as GameObject;
            fireBallFlyFx4.transform.parent = battleLayer3.transform;
            fireBallFlyFx4.transform.localPosition = new Vector3(-76, -40, 0);
            fireBallFlyFx4.transform.localScale = Vector3.one;

            GameObject fireBallFlyFx5 = UnityEngine.Object.Instantiate(skillFxs[2]) as GameObject;
            fireBallFlyFx5.transform.parent = battleLayer3.transform;
            fireBallFlyFx5.transform.localPosition = new Vector3(76, -40, 0);
            fireBallFlyFx5.transform.localScale = Vector3.one;

            GameObject fireBallFlyFx6 = UnityEngine.Object.Instantiate(skillFxs[2]) as GameObject;
            fireBallFlyFx6.transform.parent = battleLayer3.transform;
            fireBallFlyFx6.transform.localPosition = new Vector3(-76, 40, 0);
            fireBallFlyFx6.transform.localScale = Vector3.one;

            // The six fireballs start at (0,±72) and (±76,±40), so each flies about 72 to 86 units
            // inward in 0.3 s.
            GameObject[] fireBallFlyFx = { fireBallFlyFx1, fireBallFlyFx2, fireBallFlyFx3, fireBallFlyFx4, fireBallFlyFx5, fireBallFlyFx6};

			Singleton2Mono<AudioManager>.GetInstance().PlayFireRain2();
            
            yield return new WaitForSeconds(0.2f);
            
            for (int i = 0; i < fireBallFlyFx.Length; i++)
            {
                iTween.MoveTo(fireBallFlyFx[i], iTween.Hash("position", Vector3.zero, "time", 0.3f, "islocal", true, "easeType", iTween.EaseType.linear));
            }

            yield return new WaitForSeconds(0.3f);

            GameObject thuderFx = UnityEngine.Object.Instantiate(skillFxs[3]) as GameObject;
            thuderFx.transform.parent = battleLayer3.transform;
            thuderFx.transform.localPosition = Vector3.zero;
            thuderFx.transform.localScale = Vector3.one;

            // The two panel effects are removed when the burst appears, about 1.5 s after the
            // start.
            NGUITools.Destroy(skillUi1);
            NGUITools.Destroy(skillUi2);
            
            for (int i = 0; i < fireBallFlyFx.Length; i++)
            {
                // Each fireball follows a path from the centre to a random point within ±114 by
                // ±86, with 1 to 4 bends, since the int Random.Range excludes 5.
                iTween.MoveTo(fireBallFlyFx[i], iTween.Hash("path", GenerateRandomPath(Vector3.zero, new Vector3(UnityEngine.Random.Range(-114, 114), UnityEngine.Random.Range(-86, 86), 0), UnityEngine.Random.Range(1, 5), 50f), "islocal", true, "movetopath", false, "time", 0.4, "easetype", iTween.EaseType.linear));
            }
			Singleton2Mono<AudioManager>.GetInstance().PlayFireRain3();

            yield return new WaitForSeconds(0.6f);

            // Example: atk 50 and main-hand damage 20 give ceil(15) + 20 = 35 damage per living
            // monster.
            int damage = Mathf.CeilToInt(parentActor.atk * 0.3f) + parentActor.GetDamage(EquipSlot.eMainHand); 
            // The list is fetched after all the waits, so monsters present at impact are hit; null
            // and dead entries are skipped.
            List<Monster> monsterList = GameData.GetAllMonsters();
            for (int id = 0; id < monsterList.Count; id++)
            {
                Monster m = monsterList[id];
                if (m != null && m.state != ActorState.eDied)
                {
                    m.TakeMagicDamage(damage, MagicType.eFire, false, true);
                }
            }
        }
    }
		
	/// <summary>
	/// Builds point + 2 positions from startPos to endPos. The inner points are pushed off the
	/// straight line, to one side or the other, by maxDistance times a factor from 0.5 to 1.5.
	/// </summary>
	Vector3[] GenerateRandomPath(Vector3 startPos, Vector3 endPos, int point, float maxDistance)
	{
		Vector3[] path = new Vector3[2 + point];
		float width = endPos.x - startPos.x;
		float height = endPos.y - startPos.y;

		path[0] = startPos;
		path[path.Length - 1] = endPos;

		for (int id = 1; id < path.Length - 1; id++)
		{
			// Dividing by path.Length instead of the segment count means that with point 2 the
			// inner points sit at 1/4 and 2/4 of the way.
			float rate = (float)id / (float)path.Length;
			// Pow(-1, n) with n from 0 to 9 gives the radius a positive or negative sign with
			// equal odds.
			float radius = Mathf.Pow (-1, UnityEngine.Random.Range (0, 10)) * maxDistance * UnityEngine.Random.Range (0.5f, 1.5f);

			Vector3 tempPos = new Vector3(startPos.x + rate * width, startPos.y + rate * height, 0);
			float yi = (endPos.y - startPos.y) / (endPos.x - startPos.x);
			float xi = startPos.y - yi * startPos.x;
			
			// k2 is the slope perpendicular to the start-end line through tempPos. The quadratic
			// below finds where that perpendicular meets a circle of radius |radius| around
			// tempPos, and the sign of radius picks which root is used.
			float k2 = - 1f / yi;
			float a2 = tempPos.y - k2 * tempPos.x;
			
			float c = 1 + Mathf.Pow(k2, 2);
			float x01 = 2 * (k2 * a2 - tempPos.x - k2 * tempPos.y);
			float y01 = Mathf.Pow(tempPos.x, 2) + Mathf.Pow(a2, 2) - 2 * a2 * tempPos.y + Mathf.Pow(tempPos.y, 2) - Mathf.Pow(radius, 2);
			
			float dx = 0;
			if(radius > 0)
			{
				dx = (-x01 + Mathf.Sqrt(x01 * x01 - 4 * c * y01)) / (2 * c);
			}
			else
			{
				dx = (-x01 - Mathf.Sqrt(x01 * x01 - 4 * c * y01)) / (2 * c);
			}
					
			float dy = k2 * dx + a2;
			path[id] = new Vector3(dx, dy, 0);
		}
		
		return path;
	}

	protected void SetEffect()
	{
		parentActor.StartCoroutine(ShowFx());
	}
	
	public override void EndWork()
	{ 		
		parentActor.ResetBehaviorState(ActorBuffState.eUndead);
	}
}
