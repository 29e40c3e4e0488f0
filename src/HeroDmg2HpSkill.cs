/*
 * Init puts the parent actor into the eDmg2Hp behavior state and shows its icon. DoWork only marks
 * the skill used and returns base.DoWork's result.
 */
using UnityEngine;

//伤害回复
public class HeroDmg2HpSkill : SkillBase
{
    public HeroDmg2HpSkill()
    {
        this.isTargetSelf = true;
        this.isWorkOnce = true;
        this.isWorkInSightOnly = true;
    }

    protected override bool Init()
    {
        if (base.Init() == false)
        {
            return false;
        }
        this.parentActor.SetBehaviorState(ActorBuffState.eDmg2Hp);
		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDmg2Hp,1);
        return true;
    }

    public override bool DoWork()
    {
        if(this.isHaveUsed == false)
        {
            this.isHaveUsed = true;
        }
        return base.DoWork();
    }

    public override void EndWork()
    {
        // Unlike the other buffs here, removal does not check isHaveUsed, so it runs even if
        // DoWork never did.
        this.parentActor.ResetBehaviorState(ActorBuffState.eDmg2Hp);
		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDmg2Hp,0);
    }
}
