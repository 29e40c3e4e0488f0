/*
 * Reflects damage back to attackers. HeroBounceSkill's first Init creates a BounceSkill owned by
 * the parent actor and shows the reflect icon. When its base.AutoWork passes, that affix deals the
 * owner's last damage taken to its target. EndWork detaches the affix's target and clears the
 * icon, and it expects Init to have created rootSkill.
 */
using UnityEngine;

public class BounceSkill : CombatBeAttackAffixBase
{
    public BounceSkill()
    {
    }

    public override bool AutoWork()
    {
        if (base.AutoWork() == false)
        {
            return false;
        }
        // The reflected amount is the owner's LastHurtDmg, dealt as main-hand attack damage from
        // the owner.
        this.target.TakeAttackDamage(this.owner, this.owner.LastHurtDmg, EquipSlot.eMainHand, false, true);
        Debug.Log("Bounce trigger!");
        return true;
    }
}

//反弹
public class HeroBounceSkill : SkillBase
{
    protected BounceSkill rootSkill = null;

    public HeroBounceSkill()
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
        if (this.isHaveUsed == false)
        {
            this.isHaveUsed = true;
            //绑定实际起作用的对象
            this.rootSkill = new BounceSkill();
            // The AutoWork above takes its amount from LastHurtDmg, so the affix attributes are
            // left at their defaults.
            this.rootSkill.SetAffixAttr(new AffixBaseAttribute());
            this.rootSkill.SetOwner(this.parentActor);
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eReflect,1);
        }
        return true;
    }

    public override void EndWork()
    { 
        base.EndWork();
        this.rootSkill.RemoveTarget();
		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eReflect,0);
    }
}
