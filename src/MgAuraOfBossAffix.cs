/*
 * Event affix that, while active, raises the current boss's mgRate by affectVal and turns on its
 * owner's domain effect; Suspend takes both back, and UnInit calls it when the bonus is applied.
 * isUsed records whether the bonus is applied, so AutoWork and UnInit do not apply or remove it
 * twice.
 */
using UnityEngine;

public class MgAuraOfBossAffix : EventAffixBase
{
    protected Monster boss;
    public MgAuraOfBossAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        boss = GameData.GetExistedBossMonster();
        // Applies the aura right away instead of waiting for the first AutoWork.
        Resume();
    }
    
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (!isUsed && !isSuspend)//没有被使用过&&没有被终止
        {
            Resume();
        }
        return true;
    }
    
    public override void Resume()
    {
        base.Resume();
        // owner must be a Monster, or the cast throws InvalidCastException.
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
            SetEffect(boss, -1.0f * affectVal);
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

    /// <summary>
    /// A fresh BaseAttribute carries only mgRate, so nothing else is non-zero in what is added.
    /// </summary>
    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mgRate = rate;
        monster.AddAttribute(attr, true);
    }
}
