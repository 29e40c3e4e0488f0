/*
 * An armor buff sized by the number of opened grids. Each DoWork after the first removes the
 * previous bonus, then adds 3% armor rate per opened grid and restores 3 HP per opened grid.
 */
using UnityEngine;

public class HeroLifeGuardSkill : SkillBase 
{
	protected float armorRate;
	protected int curLvEffectRate;

	public HeroLifeGuardSkill()
	{
		isTargetSelf = true;
		isSkillEffectTeammates = true;
		isSkillEnabled = true;
		this.buffType = BuffType.eBuff;
	}
	
	protected override bool Init()
	{
		// The first Init only sets the life-guard buff icon; later Inits take back the armor added
		// by the last DoWork.
		if(isHaveUsed)
		{
			SetEffect(-1f * armorRate);
		}
		else
		{
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eLifeGuard,1);
		}

		return base.Init();
	}
	
	public override bool DoWork()
	{
		if(!base.DoWork())
		{
			return false;
		}

		if(isHaveUsed)
		{
			SetEffect(-1f * armorRate);
		}
		else
		{
			isHaveUsed = true;
		}

        curLvEffectRate = GameData.openedGridList.Count;
		// Example: 10 opened grids give an armorRate of 0.3 and restore 30 HP.
		armorRate = 0.03f * curLvEffectRate;
	
		SetEffect(armorRate);

		int hpValue = 3 * GameData.openedGridList.Count;
		parentActor.RestoreHp(hpValue);

		Debug.Log("LifeGuard restore hp =>" + hpValue.ToString());

		return true;
	}
	
	public override void EndWork()
	{     	
		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eLifeGuard,0);

		if(isHaveUsed)
		{
			SetEffect(-1f * armorRate);
		}	
	}		
	
	protected void SetEffect(float rate)
	{
		BaseAttribute attr = new BaseAttribute();
		attr.extAttr.armorRate = rate;

		parentActor.AddAttribute(attr,true);
	}
}
