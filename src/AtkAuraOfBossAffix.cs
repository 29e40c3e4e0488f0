/*
 * Raises the attack rate of one boss monster while this affix is active, and marks the owner's
 * domain effect. Resume adds affectVal to the boss's atkRate and Suspend subtracts the same
 * amount. isUsed tracks which of the two was applied last, so UnInit undoes only a bonus that is
 * in place.
 */
using UnityEngine;

public class AtkAuraOfBossAffix : EventAffixBase
{
    protected Monster boss;

    public AtkAuraOfBossAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        // The boss is looked up once, at attach time; if none exists, Resume and Suspend only
        // toggle the owner's domain effect.
        boss = GameData.GetExistedBossMonster();
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (!isUsed && !isSuspend)
        {
            Resume();
        }

        return true;
    }

    public override void Resume()
    {
        base.Resume();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        if (boss != null)
        {
            SetEffect(boss, affectVal);
        }

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        if (boss != null)
        {
            SetEffect(boss, -1 * affectVal);
        }
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);

        isUsed = false;
    }

    protected override void UnInit()
    {
        if (isUsed)
        {
            Suspend();
        }

        base.UnInit();
    }

    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute eff = new BaseAttribute();
        eff.extAttr.atkRate = rate;

        monster.AddAttribute(eff, true);

        // A negative rate is the removal path, so it clears the attack-up state instead of setting
        // it.
        if (rate > 0)
        {
            monster.SetBehaviorState(ActorBuffState.eAtkUp);
        }
        else
        {
            monster.ResetBehaviorState(ActorBuffState.eAtkUp);
        }
    }
}
