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
        // The state is set in Init and removed in EndWork without checking isWorked.
        this.owner.AddState(ActorBuffState.eDmg2Hp);
		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDmg2Hp,1);
        return true;
    }

    public override bool DoWork()
    {
        if(this.isWorked == false)
        {
            this.isWorked = true;
        }
        return base.DoWork();
    }

    public override void EndWork()
    {
        this.owner.DelState(ActorBuffState.eDmg2Hp);
		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDmg2Hp,0);
    }
}
