/*
 * A stackable, non-passive skill that must target a human. It raises the hero's attack rate by 0.2
 * on its first Init and removes the same 0.2 when its work ends. Its attributes are set in the
 * constructor with a 99999-round count. CheckWork unregisters the skill once it is no longer
 * active. The isHaveUsed flag pairs the added bonus with its removal.
 */
using UnityEngine;

public class KillPalaceSkill : SkillBase
{
    public KillPalaceSkill()
    {
        targetMustBeHuman = true;
        isPassiveSkill = false;
        isStackable = true;
        SkillBaseAttribute attr = new SkillBaseAttribute();
        // This round count keeps the skill active for up to 99999 rounds.
        attr.round = 99999;
        attr.skillName = "KillPalaceSkill";
        // The attribute is set in the constructor, so the skill is ready for its first SetTarget.
        SetSkillAttr(attr);
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
        // isHaveUsed keeps the bonus from being added again when Init runs more than once.
        if (!isHaveUsed)
        {
            SetEffect();
            isHaveUsed = true;
        }
        return true;
    }

    public override bool CheckWork()
    {
        if (!CheckIsActive())
        {
            if (target.ActiveSkillCount() == 0 && !targetMustBeHuman && target.state != ActorState.eDied)
            {
                target.ResetBehaviorState(ActorBehaviorState.eInActive);
            }

            UnRegisterActiveState();
            return false;
        }

        return true;
    }

    public override void EndWork()
    {
        // The bonus is removed only if it was added, which returns the attack rate to its earlier
        // value.
        if (isHaveUsed)
        {
            DisableEffect();
        }
    }

    public void SetEffect()
    {
        // The target is cast to Hero. The +0.2 here and the -0.2 in DisableEffect must stay equal
        // and opposite.
        Hero hero = target as Hero;
        BaseAttribute value = new BaseAttribute();
        value.extAttr.atkRate = 0.2f;
        hero.AddAttribute(value, true);
    }

    public void DisableEffect()
    {
        Hero hero = target as Hero;
        BaseAttribute value = new BaseAttribute();
        value.extAttr.atkRate = -0.2f;
        hero.AddAttribute(value, true);
    }
}
