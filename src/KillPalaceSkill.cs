using UnityEngine;

/// <summary>
/// Tower buff that raises the hero's attack rate by 20% for a round count so large it acts as
/// permanent.
/// </summary>
public class KillPalaceSkill : SkillBase
{
    public KillPalaceSkill()
    {
        targetMustBeHuman = true;
        isPassiveSkill = false;
        isStackable = true;
        SkillBaseAttribute attr = new SkillBaseAttribute();
        attr.round = 99999;
        attr.skillName = "KillPalaceSkill";
        // Init runs inside the constructor, so on the first successful base.Init the buff is
        // already applied.
        SetSkillAttr(attr);
    }

    protected override bool Init()
    {
        if (!base.Init())
        {
            return false;
        }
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
            // targetMustBeHuman is set to true in the constructor, so this deactivation branch
            // never runs for this class.
            if (target.GetTargetMonsterCount() == 0 && !targetMustBeHuman && target.state != ActorState.eDied)
            {
                target.SetState(ActorBehaviorState.eInActive);
            }

            UnRegisterActiveState();
            return false;
        }

        return true;
    }

    public override void EndWork()
    {
        if (isHaveUsed)
        {
            DisableEffect();
        }
    }

    public void SetEffect()
    {
        // The target is cast to Hero with no null check, so any non-hero target throws here.
        Hero hero = target as Hero;
        BaseAttribute value = new BaseAttribute();
        value.extAttr.atkRate = 0.2f;
        hero.SetAttr(value, true);
    }

    public void DisableEffect()
    {
        Hero hero = target as Hero;
        BaseAttribute value = new BaseAttribute();
        // Must mirror the +0.2 in SetEffect or the hero's attack rate drifts with each use.
        value.extAttr.atkRate = -0.2f;
        hero.SetAttr(value, true);
    }
}
