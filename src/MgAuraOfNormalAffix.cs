/*
 * Gives every living non-boss monster other than the owner an extra mgRate while the owner's aura
 * is active, and takes it back when the aura stops. Resume switches on the owner's domain effect
 * and adds affectVal to each of those monsters. Suspend subtracts it from the recorded monsters
 * and switches the effect off. The isUsed flag tracks whether the rate is currently applied.
 */
using UnityEngine;
using System.Collections.Generic;


public class MgAuraOfNormalAffix : EventAffixBase
{
    // The monsters that hold the aura's rate, so only they give it back.
    protected List<Monster> affectedList = new List<Monster>();
    public MgAuraOfNormalAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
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
            // The isUsed check keeps AutoWork from adding the rate a second time while it is
            // already applied.
            Resume();
        }
        return true;

    }
    
    protected void CheckMonsters(bool isUninit)
    {
        int scale = 1; //1表示增加,-1表示减少;
        if (isUninit)
        {
            scale = -1;
        }
        // Uninit walks the recorded list with the negated value, so with affectVal 0.2 each
        // monster gets +0.2 on Resume and -0.2 on Suspend.
        List<Monster> monsterList = isUninit ? affectedList : GameData.GetAllMonsters();
        for (int i = 0; i < monsterList.Count; i++)
        {
            Monster m = monsterList[i];
            if (m != null && m.state != ActorState.eDied
                && m.monsterLvlType != MonsterLevelType.eBoss && m != (Monster)owner)
            {
                SetEffect(m, scale * affectVal);
            }
        }
        // Clearing the list after removal means a repeated Suspend finds nothing to subtract.
        affectedList = isUninit ? new List<Monster>() : monsterList;
    }
    public override void Resume()
    {
        base.Resume();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters(false);
        isUsed = true;
    }
    public override void Suspend()
    {
        base.Suspend();
        CheckMonsters(true);
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        isUsed = false;
    }

    protected override void UnInit()
    {
        // The rate is removed before base teardown runs.
        Suspend();
        base.UnInit();
    }

    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.mgRate = rate;
        monster.AddAttribute(attr, true);
    }
}
