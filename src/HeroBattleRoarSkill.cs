/*
 * A once-only self buff on a Hero. After base.DoWork passes and the actor is not in sight state,
 * it raises hpRate by 0.18 and armorRate by 0.15 and shows the battle roar icon; EndWork subtracts
 * the same amounts.
 */
using UnityEngine;

//战吼
public class HeroBattleRoarSkill : SkillBase
{
    public HeroBattleRoarSkill()
    {
        this.isTargetSelf = true;
        this.isWorkOnce = true;
        this.isWorkInSightOnly = true;
    }

    protected void SetEffect(float hpRate, float armorRate)
    {
        // The self target is cast to Hero, so SetEffect expects the skill's target to be a Hero.
        var hero = (Hero)this.target;

        var deltaAttr = new BaseAttribute();        
        deltaAttr.extAttr.hpRate = hpRate;
        deltaAttr.extAttr.armorRate = armorRate;
        
        hero.AddAttribute(deltaAttr, true);            
    }

    public override bool DoWork()
    {
        if(base.DoWork() == false)
        {
            return false;
        }
        // When inSightState is true nothing is applied, and EndWork then skips removal because
        // isHaveUsed stays false.
        if(this.isHaveUsed == false && this.inSightState == false)
        {
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eBattleRoar,1);
            
            SetEffect(0.18f, 0.15f);
            this.isHaveUsed = true;
        }
        
        return true;
    }

    public override void EndWork()
    { 
        if(isHaveUsed == true)
        {
            // These values must stay the exact negatives of those in DoWork, or the attributes
            // drift after each use.
            SetEffect(-0.18f, -0.15f);
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eBattleRoar,0);
        }
    }
}
