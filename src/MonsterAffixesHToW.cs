/*
 * Defines monster affixes that buff monsters, restrict the hero, or react to combat and death
 * events. Each aura class keeps a static reference count and a static list of buffed monsters.
 * Every living monster gets the bonus once, and the last instance to suspend removes it from every
 * listed monster. Lock classes count active instances and turn a UI or hero feature off while the
 * count is positive; Flush sets the count directly. Ex affixes attach a new child affix to other
 * living monsters, and ShareHpAffix pairs with ShareHpExAffix to spread the owner's damage across
 * other monsters.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack-rate aura: while any instance is active, each living monster gets affectVal added to its
/// atkRate once, tracked in the monster list shared by every instance of this class.
/// </summary>
public class HurtAuraAffix : EventAffixBase
{
    public HurtAuraAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    /// <summary>
    /// Active instances of this class; Resume adds one and Suspend removes one, and the shared
    /// bonus is removed only when it falls to zero or below.
    /// </summary>
    public static int refCount = 0;
    /// <summary>
    /// Monsters that already carry this class's bonus; membership stops one monster from being
    /// buffed twice when several monsters own the aura.
    /// </summary>
    protected static List<Monster> monsterList = new List<Monster>();

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        // Resume runs at attach time, so the aura applies without waiting for an event.
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // Rechecked on each work call, so monsters that appear after Resume also receive the
        // bonus.
        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }

        return true;
    }

    public override void Resume()
    {
        base.Resume();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        CheckMonsters();

        refCount++;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        // The owner leaves the list before the removal loop, so the loop does not subtract the
        // owner's own bonus.
        monsterList.Remove((Monster)owner);
        refCount--;
        // Example: two aura owners make refCount 2; the first Suspend leaves 1 and every bonus
        // stays, while the second reaches 0 and subtracts affectVal from each listed monster.
        if (refCount <= 0)
        {
            for (int i = 0; i < monsterList.Count; i++)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {
                    SetEffect(monster, -1 * affectVal);
                }
            }
            // Clearing the list lets a later Resume buff the same monsters again.
            Reset();
        }

        isUsed = false;
    }

    protected void CheckMonsters()
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        for (int i = 0; i < monsters.Count; i++)
        {
            Monster monster = monsters[i];
            // Dead monsters are skipped, and the IndexOf check stops a monster that is already
            // listed from getting the bonus again.
            if (monster != null && monster.state != ActorState.eDied
                && monsterList.IndexOf(monster) == -1)
            {
                SetEffect(monster, affectVal);
                monsterList.Add(monster);
            }
        }
    }

    protected override void UnInit()
    {
        Suspend();

        base.UnInit();
    }

    /// <summary>
    /// The change goes through AddAttribute with a signed rate, so removal passes the negative of
    /// the amount that was added.
    /// </summary>
    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute eff = new BaseAttribute();
        eff.extAttr.atkRate = rate;

        monster.AddAttribute(eff, true);
    }

    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}

/// <summary>
/// Same shared-list scheme as the attack aura, but it adds affectVal to hpRate and sets the hp-up
/// state on each monster it buffs.
/// </summary>
public class LifeAuraAffix : EventAffixBase
{
    public LifeAuraAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public static int refCount = 0;
    protected static List<Monster> monsterList = new List<Monster>();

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

        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }

        return true;
    }

    public override void Resume()
    {
        base.Resume();

        // Unlike the attack-rate aura, Resume turns the owner's domain effect on here.
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters();

        refCount++;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        monsterList.Remove((Monster)owner);
        refCount--;
        if (refCount <= 0)
        {
            for (int i = 0; i < monsterList.Count; i++)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {
                    SetEffect(monster, -1 * affectVal);
                    // The hp-up state is cleared together with the bonus, so both stay paired on
                    // each listed monster.
                    monster.ResetBehaviorState(ActorBuffState.eHpUp);
                }
            }
            Reset();
        }

        isUsed = false;
    }

    protected void CheckMonsters()
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        for (int i = 0; i < monsters.Count; i++)
        {
            Monster monster = monsters[i];
            if (monster != null && monster.state != ActorState.eDied
                && monsterList.IndexOf(monster) == -1)
            {
                SetEffect(monster, affectVal);
                // The state is set at the same time the monster is added to the list, so the
                // removal loop clears it for that monster.
                monster.SetBehaviorState(ActorBuffState.eHpUp);
                monsterList.Add(monster);
            }
        }
    }

    protected override void UnInit()
    {
        Suspend();

        base.UnInit();
    }

    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute eff = new BaseAttribute();
        eff.extAttr.hpRate = rate;

        monster.AddAttribute(eff, true);
    }

    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}

/// <summary>
/// Turns the magic bottle UI off while at least one instance of this class is active.
/// </summary>
public class MagicBottleLockAffix : EventAffixBase
{
    public MagicBottleLockAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public static int refCount = 0;

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    public override void Resume()
    {
        base.Resume();

        refCount++;
        // Each Resume turns the bottle off without checking the count; only Suspend checks the
        // count before turning it back on.
        MagicBltUI.isEnable = false;

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        refCount--;
        // Example: three active locks need three Suspends before the bottle is turned on again.
        if (refCount <= 0)
        {
            MagicBltUI.isEnable = true;
        }

        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();

        Suspend();
    }

    /// <summary>
    /// Replaces the count instead of adjusting it, then makes the UI match: a positive count turns
    /// the bottle off, and zero or a negative count turns it on.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count; ;

        if (refCount > 0)
        {
            MagicBltUI.isEnable = false;
        }
        else
        {
            MagicBltUI.isEnable = true;
        }
    }
}

/// <summary>
/// While attached, the owner carries eCanNotHurt, and each work call subtracts the owner's
/// GetDamage from the target through DecreaseHP.
/// </summary>
public class MagicBuringAffix : CombatAttackAffixBase
{
    public MagicBuringAffix() { }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);

        owner.SetBehaviorState(ActorBehaviorState.eCanNotHurt);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // The blood-loss effect plays at the owner's local position only when the target's
        // TypeBitMask is positive; HP is reduced in either case.
        if (target.TypeBitMask > 0)
        {
            SkillFxManager.PlayLossBlood(true, owner.transform.localPosition);
        }
        target.DecreaseHP(((Monster)owner).GetDamage());

        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();

        // Clears the state that SetOwner set.
        owner.ResetBehaviorState(ActorBehaviorState.eCanNotHurt);
    }
}

public class MagicBurningExAffix : CombatAttackAffixBase
{
    public MagicBurningExAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (target.TypeBitMask > 0)
        {
            SkillFxManager.PlayLossBlood(true, owner.transform.localPosition);
        }
        // Damage here is the fixed affectVal cast to int, not the owner's damage; for example,
        // 12.7 deals 12.
        target.DecreaseHP((int)affectVal);

        return true;
    }
}

public class MagicalImmuneAffix : AttributeAffixBase
{
    /// <summary>
    /// The flag is stored for the base class, which passes it on when it applies attributes.
    /// </summary>
    public MagicalImmuneAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    /// <summary>
    /// Init sets the immunity state on the owner, and UnInit clears the same state.
    /// </summary>
    protected override bool Init()
    {
        owner.SetBehaviorState(ActorBuffState.eMagicalImmune);

        return true;
    }

    protected override void UnInit()
    {
        owner.ResetBehaviorState(ActorBuffState.eMagicalImmune);
    }
}

/// <summary>
/// Spawns up to maxCount monsters of one fixed id on random free grids, one per work call, and
/// skips the first call after creation.
/// </summary>
public class MakeMonstersAffix : RoundAffixBase
{
    /// <summary>
    /// Monsters spawned so far by this instance; the count never goes down.
    /// </summary>
    protected int curCount = 0;
    protected int maxCount = 3;
    /// <summary>
    /// Starts true, so the first work call spawns nothing; that call clears the flag, and spawning
    /// starts on the next call.
    /// </summary>
    protected bool isDelay = true;

    public MakeMonstersAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // At most one spawn per call and three in total, only while a free grid exists and the
        // affix is not suspended.
        if (curCount < maxCount && GameData.usableGridList.Count > 0 && !isSuspend && !isDelay)
        {
            // Range with int arguments excludes the upper bound, so the index stays in the list;
            // the chosen grid is then removed so later spawns cannot reuse it.
            int index = UnityEngine.Random.Range(0, GameData.usableGridList.Count);
            Vector2 pos = GameData.usableGridList[index];
            GameData.usableGridList.RemoveAt(index);

            MonsterFactory.GalCertainMonsterById(39, MaskGrid.MatrixFit((int)pos.x, (int)pos.y, -2));
            curCount++;

            // The new monster is added to the main-scene counter or to the sub-scene counter,
            // depending on the current scene type.
            if (GameData.curSceneType == SceneType.eMain)
            {
                MonsterBase.MonsterCount++;
            }
            else
            {
                SubSceneManager._cntSubScene++;
            }
        }

        if (isDelay)
        {
            isDelay = false;
        }

        return true;
    }
}

/// <summary>
/// Turns off magic bottle restoring while at least one instance is active, using the same counting
/// scheme as the bottle lock.
/// </summary>
public class MbRestoreLockAffix : EventAffixBase
{
    public MbRestoreLockAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public static int refCount = 0;

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    public override void Resume()
    {
        base.Resume();

        refCount++;
        MagicBltUI.isRestoreEnable = false;

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        refCount--;
        if (refCount <= 0)
        {
            MagicBltUI.isRestoreEnable = true;
        }

        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();

        Suspend();
    }

    /// <summary>
    /// Sets the count directly; a positive count turns restoring off, and zero or below turns it
    /// on.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count; ;

        if (refCount > 0)
        {
            MagicBltUI.isRestoreEnable = false;
        }
        else
        {
            MagicBltUI.isRestoreEnable = true;
        }
    }
}

/// <summary>
/// Magic-rate aura with the same shared list and count scheme as the attack aura, changing mgRate
/// instead.
/// </summary>
public class MgAuraAffix : EventAffixBase
{
    public MgAuraAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public static int refCount = 0;
    protected static List<Monster> monsterList = new List<Monster>();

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

        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }

        return true;
    }

    public override void Resume()
    {
        base.Resume();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters();

        refCount++;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        monsterList.Remove((Monster)owner);
        refCount--;
        if (refCount <= 0)
        {
            for (int i = 0; i < monsterList.Count; i++)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {
                    // Each listed monster loses the same affectVal that CheckMonsters added, read
                    // from the instance that suspends last.
                    SetEffect(monster, -1 * affectVal);
                }
            }
            Reset();
        }

        isUsed = false;
    }

    protected void CheckMonsters()
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        for (int i = 0; i < monsters.Count; i++)
        {
            Monster monster = monsters[i];
            if (monster != null && monster.state != ActorState.eDied
                && monsterList.IndexOf(monster) == -1)
            {
                SetEffect(monster, affectVal);
                monsterList.Add(monster);
            }
        }
    }

    protected override void UnInit()
    {
        Suspend();

        base.UnInit();
    }

    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute eff = new BaseAttribute();
        eff.extAttr.mgRate = rate;

        monster.AddAttribute(eff, true);
    }

    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}

/// <summary>
/// Changes the hero's mgRate by affectVal while any instance is active, applying it once no matter
/// how many instances are active.
/// </summary>
public class MgSunderAffix : EventAffixBase
{
    public MgSunderAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public static int refCount = 0;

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

        return true;
    }

    public override void Resume()
    {
        base.Resume();

        // Only the first instance applies the change: refCount 0 applies it, and later instances
        // see 1 or more and only count up.
        if (refCount == 0)
        {
            SetEffect(Hero.GetInstance(), affectVal);
        }

        refCount ++;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        refCount--;
        // The last Suspend removes the change, and Reset puts the count back to zero.
        if (refCount <= 0)
        {
            SetEffect(Hero.GetInstance(), -1 * affectVal);
            Reset();
        }
        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend();

        base.UnInit();
    }

    protected void SetEffect(Hero hero, float rate)
    {
        BaseAttribute eff = new BaseAttribute();
        eff.extAttr.mgRate = rate;

        hero.AddAttribute(eff, true);
    }

    public static void Reset()
    {
        refCount = 0;
    }
}

/// <summary>
/// Sets eMpCanNotBeRestored on the hero while any instance is active and clears it when the count
/// reaches zero.
/// </summary>
public class MpRestoreLockAffix : EventAffixBase
{
    public MpRestoreLockAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public static int refCount = 0;

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    public override void Resume()
    {
        base.Resume();

        refCount++;
        SetEffect(false);

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        refCount--;
        if (refCount <= 0)
        {
            SetEffect(true);
        }

        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();

        Suspend();
    }

    /// <summary>
    /// Static so that Flush can call it; it does nothing when no hero instance exists.
    /// </summary>
    protected static void SetEffect(bool isEnable)
    {
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            if (!isEnable)
            {
                hero.SetBehaviorState(ActorBehaviorState.eMpCanNotBeRestored);
            }
            else
            {
                hero.ResetBehaviorState(ActorBehaviorState.eMpCanNotBeRestored);
            }
        }
    }

    /// <summary>
    /// Replaces the count and sets or clears the hero state to match it.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count; ;

        if (refCount > 0)
        {
            SetEffect(false);
        }
        else
        {
            SetEffect(true);
        }
    }
}

/// <summary>
/// When the owner is found dead on a work call, it heals and empowers every monster returned by
/// GetAllMonsters, then uninitialises itself.
/// </summary>
public class NecromancerAffix : DiedAffixBase
{
    public NecromancerAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if(owner.state == ActorState.eDied)
        {
            List<Monster> monsters = GameData.GetAllMonsters();
            foreach (Monster monster in monsters)
            {
                // No state or identity filter is applied, so every monster in the returned list is
                // affected.
                SetEffect(monster);
            }

            Debug.Log("NecromancerAffix trigger");

            UnInit();
        }

        return true;
    }

    protected void SetEffect(Monster monster)
    {
        BaseAttribute attr = new BaseAttribute();
        // Adds the monster's maximum HP to hp and its current damage as extra damage; for example,
        // 200 max HP and 15 damage give +200 hp and +15 dmgExtra.
        attr.hp = monster.attrHpMax;
        attr.extAttr.dmgExtra = monster.GetDamage();
        monster.AddAttribute(attr, true);

        monster.SetBehaviorState(ActorBuffState.eAtkUp);
        monster.SetBehaviorState(ActorBuffState.eHpUp);
    }
}

/// <summary>
/// Sets ePhysicalImmune on the owner in Init and clears it in UnInit.
/// </summary>
public class PhysicalImmuneAffix : AttributeAffixBase
{
    public PhysicalImmuneAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override bool Init()
    {
        owner.SetBehaviorState(ActorBuffState.ePhysicalImmune);

        return true;
    }

    protected override void UnInit()
    {
        owner.ResetBehaviorState(ActorBuffState.ePhysicalImmune);
    }
}

/// <summary>
/// Sets ePoisonImmune on the owner in Init and clears it in UnInit.
/// </summary>
public class PoisonImmuneAffix : AttributeAffixBase
{
    public PoisonImmuneAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override bool Init()
    {
        owner.SetBehaviorState(ActorBuffState.ePoisonImmune);

        return true;
    }

    protected override void UnInit()
    {
        owner.ResetBehaviorState(ActorBuffState.ePoisonImmune);
    }
}

public class PowerAttackAffix : AttributeAffixBase
{
    public PowerAttackAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    /// <summary>
    /// target is cast to Monster, so a target of another type would fail here; nothing happens when
    /// target is null.
    /// </summary>
    protected void SetEffect(float atkRate, float armorRate)
    {
        if (target != null)
        {
            Debug.Log(owner.actorName + " Power Attack");
            Monster monster = (Monster)target;

            BaseAttribute eff = new BaseAttribute();
            eff.extAttr.atkRate = atkRate;
            monster.AddAttribute(eff, isAutoRefresh);

            BaseAttribute noEff = new BaseAttribute();
            noEff.extAttr.armorRate = armorRate;
            // The armor part goes through ProcessRemoveAttr, not AddAttribute, with the rate given
            // by the caller.
            monster.ProcessRemoveAttr(noEff);
        }
    }

    protected override bool Init()
    {
        // Init adds affectVal to atkRate and passes 1 as the armor rate; UnInit passes the
        // negative of both values.
        SetEffect(affectVal, 1.0f);
        return true;
    }

    protected override void UnInit()
    {
        SetEffect(-1 * affectVal, -1.0f);
    }
}

public class RebirthAffix : DiedAffixBase
{
    public RebirthAffix()
    {
        // Marks this died-affix as a rebirth effect for the base class.
        isRebirth = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (owner.state == ActorState.eDied)
        {
            // Revive receives affectVal; RebirthExAffix creates these affixes with a range of 0.5
            // to 0.5.
            owner.Revive(affectVal);
            Debug.Log("Rebirth => back to life");
            UnInit();
        }

        return true;
    }
}

/// <summary>
/// Gives a new rebirth affix to each other living monster for which HasAffix(10) is false.
/// </summary>
public class RebirthExAffix : AttributeAffixBase
{
    public RebirthExAffix()
    { }

    protected override void SetEffect(float val)
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        foreach (Monster monster in monsters)
        {
            if (monster != null && monster.state != ActorState.eDied
               && monster != (Monster)owner
               && !monster.HasAffix(10))
            {
                MonsterAffixAttribute attr = new MonsterAffixAttribute();
                attr.type = MonsterAffixType.eRebirth;
                // Setting min and max to the same value gives the range a single value.
                attr.minVal = attr.maxVal = 0.5f;

                AffixSkillBase affix = new RebirthAffix();
                affix.SetAffixAttr(attr);
                // SetOwner attaches the new affix to the monster; this method keeps no reference
                // to it.
                affix.SetOwner(monster);
            }
        }
    }
}

/// <summary>
/// Resist-rate aura with the same shared list and count scheme as the attack aura, changing
/// resistRate.
/// </summary>
public class ResistAuraAffix : EventAffixBase
{
    public ResistAuraAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public static int refCount = 0;
    protected static List<Monster> monsterList = new List<Monster>();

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

        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }

        return true;
    }

    public override void Resume()
    {
        base.Resume();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters();

        refCount++;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        monsterList.Remove((Monster)owner);
        refCount--;
        if (refCount <= 0)
        {
            for (int i = 0; i < monsterList.Count; i++)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {
                    SetEffect(monster, -1 * affectVal);
                }
            }
            Reset();
        }

        isUsed = false;
    }

    protected void CheckMonsters()
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        for (int i = 0; i < monsters.Count; i++)
        {
            Monster monster = monsters[i];
            if (monster != null && monster.state != ActorState.eDied
                && monsterList.IndexOf(monster) == -1)
            {
                SetEffect(monster, affectVal);
                monsterList.Add(monster);
            }
        }
    }

    protected override void UnInit()
    {
        Suspend();

        base.UnInit();
    }

    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute eff = new BaseAttribute();
        eff.extAttr.resistRate = rate;

        monster.AddAttribute(eff, true);
    }

    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}

public class ResistMAffix : AttributeAffixBase
{
    public ResistMAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    /// <summary>
    /// Adds val to the target's resistRate and passes isAutoRefresh to AddAttribute; nothing
    /// happens when there is no target.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute eff = new BaseAttribute();
            eff.extAttr.resistRate = val;
            target.AddAttribute(eff, isAutoRefresh);

            Debug.Log("ResistMAffix trigger!");
        }
    }
}

/// <summary>
/// Adds affectVal to the hero's resistRate on each Resume and subtracts it on each Suspend, with no
/// shared count between instances.
/// </summary>
public class ResistSunderAffix : EventAffixBase
{
    public ResistSunderAffix()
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

        return true;
    }

    public override void Resume()
    {
        base.Resume();

        SetEffect(affectVal);

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        SetEffect(-1 * affectVal);
    }

    protected override void UnInit()
    {
        Suspend();

        base.UnInit();
    }

    protected void SetEffect(float val)
    {
        // Both applying and removing do nothing when no hero instance exists.
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            BaseAttribute eff = new BaseAttribute();
            eff.extAttr.resistRate = val;


            hero.AddAttribute(eff, true);

            Debug.Log("ResistSunderAffix trigger!");
        }
    }
}

/// <summary>
/// Keeps the owner unhurtable while other, non-sharing monsters remain, and relies on its paired
/// ShareHpExAffix to pass hits on to those monsters.
/// </summary>
public class ShareHpAffix : EventAffixBase
{
    protected ShareHpExAffix shareHp;

    public ShareHpAffix()
    {
        // The paired affix is created here and attached in SetOwner with the same attr and owner.
        shareHp = new ShareHpExAffix();
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        shareHp.SetAffixAttr(attr);
        shareHp.SetOwner(actor);

        ((MonsterBase)actor).isShareHp = true;

        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (isUsed && !isSuspend)
        {
            CheckWork();
        }

        return true;
    }

    /// <summary>
    /// Counts monsters flagged isShareHp. If every monster in the list is flagged, or the owner
    /// already has eForceBeHurted, the owner becomes hurtable; otherwise it is made unhurtable.
    /// </summary>
    protected void CheckWork()
    {
        int count = 0;
        List<Monster> monsters = GameData.GetAllMonsters();
        foreach(Monster monster in monsters)
        {
            if(monster.isShareHp)
            {
                count++;
            }
        }

        // Example: 4 monsters with 1 sharing leave 3, so the owner stays protected. Once the list
        // holds only sharing monsters, the owner is forced hurtable, and because this check reads
        // eForceBeHurted back, it stays hurtable on later calls.
        if(monsters.Count - count <= 0 || owner.HasBehaviorState(ActorDebuffState.eForceBeHurted))
        {
            owner.SetBehaviorState(ActorDebuffState.eForceBeHurted);
            owner.ResetBehaviorState(ActorBehaviorState.eCanNotBeHurted);
        }
        else
        {
            owner.SetBehaviorState(ActorBehaviorState.eCanNotBeHurted);
        }
    }

    public override void Resume()
    {
        base.Resume();

        CheckWork();

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        // Suspend leaves the owner in the same hurtable state as the forced branch of CheckWork.
        owner.SetBehaviorState(ActorDebuffState.eForceBeHurted);
        owner.ResetBehaviorState(ActorBehaviorState.eCanNotBeHurted);
    }

    protected override void UnInit()
    {
        Suspend();

        base.UnInit();
    }
}


/// <summary>
/// On a hit while the owner is unhurtable, splits the hit's damage into equal shares dealt to the
/// other living monsters that are not sharing HP.
/// </summary>
public class ShareHpExAffix : CombatBeAttackAffixBase
{
    public ShareHpExAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        List<Monster> monsters = GameData.GetAllMonsters();
        if (owner.HasBehaviorState(ActorBehaviorState.eCanNotBeHurted) && owner.isBeHited)
        {
            // Uses LastHurtDmg, or the attacker's main-hand plus off-hand damage when that value
            // is zero or less.
            int totalDmg = owner.LastHurtDmg;
            if (totalDmg <= 0)
            {
                totalDmg = target.GetDamage(EquipSlot.eMainHand) + target.GetDamage(EquipSlot.eHelpHand);
            }

            Debug.Log("total dmg =>" + totalDmg.ToString());

            // Damage is divided by the list size minus one and rounded up; for example, 100 damage
            // with 4 monsters gives ceil(100/3) = 34 each. Dead or sharing monsters still count in
            // the divisor but receive nothing.
            int avgDmg = Mathf.CeilToInt((float)totalDmg / (monsters.Count - 1));
            for (int i = monsters.Count - 1; i >= 0; i--)
            {
                Monster monster = monsters[i];
                if (monster != null && monster.state != ActorState.eDied
                    && monster != (Monster)owner
                    && !monster.isShareHp)
                {
                    // Each share follows the attacker's attack mode, so a magic attacker deals
                    // magic damage of its own magic type.
                    if (target.attackMode == AttackMode.eMagicAttack)
                    {
                        monster.TakeMagicDamage(target, avgDmg, target.magicType, EquipSlot.eMainHand, false, true);
                    }
                    else
                    {
                        monster.TakeAttackDamage(target, avgDmg, EquipSlot.eMainHand, false, true);
                    }
                }
            }
        }

        return true;
    }
}

/// <summary>
/// Silences the hero's skills while any instance is active: the skill UI is turned off, the silence
/// debuff shows the count, and skill effects are hidden.
/// </summary>
public class SkillLockAffix : EventAffixBase
{
    public SkillLockAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public static int refCount = 0;

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    public override void Resume()
    {
        base.Resume();
        
        refCount++;
        SkillUIBase.SetEnableState(false);
        // The debuff display is given the count after the increment, so stacked locks show their
        // total.
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eSlience, refCount);
        SkillFxManager.HideAllSkillFx();

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        refCount--;
        // The skill UI is turned back on only by the Suspend that brings the count to zero or
        // below.
        if (refCount <= 0)
        {
            SkillUIBase.SetEnableState(true);
        }

        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();

        Suspend();
        // Suspend does not update the debuff display, so UnInit passes the lowered count after
        // calling it.
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eSlience, refCount);
    }

    /// <summary>
    /// Replaces the count and syncs the UI and debuff display; zero or a negative count shows a
    /// debuff count of 0.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        if (refCount > 0)
        {
            SkillUIBase.SetEnableState(false);
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eSlience, refCount);
        }
        else
        {
            SkillUIBase.SetEnableState(true);
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eSlience, 0);
        }
    }
}

/// <summary>
/// Grows the owner's extra damage with each grid opened after the affix is attached, and removes
/// all of it on Suspend.
/// </summary>
public class SkullAffix : EventAffixBase
{
    /// <summary>
    /// Opened-grid count already turned into bonus damage; it is zero until the first CheckWork and
    /// after each Suspend.
    /// </summary>
    protected int preCount;

    public SkullAffix()
    {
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

        if (isUsed && !isSuspend && owner.state != ActorState.eDied)
        {
            CheckWork();
        }

        return true;
    }

    protected void CheckWork()
    {
        int count = GameData.GetOpenedGridCount();
        // Example: affectVal 2, preCount 5 and 8 grids now open give players 3, so +6 dmgExtra,
        // and preCount becomes 8.
        int players = count - preCount;
        // An unchanged or lower count changes nothing, so the bonus only grows.
        if (players > 0)
        {
            // The cast applies to affectVal before the multiplication, so a fractional affectVal
            // is truncated first.
            SetEffect((int)affectVal * players);
            owner.SetBehaviorState(ActorBuffState.eAtkUp);   
            preCount = count;
        }
    }

    public override void Resume()
    {
        base.Resume();

        CheckWork();

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        // The bonus in place equals (int)affectVal times preCount, because preCount starts at
        // zero, so this subtracts all of it before counting restarts.
        SetEffect((int)affectVal * preCount * -1);
        owner.ResetBehaviorState(ActorBuffState.eAtkUp);
        preCount = 0;

        isUsed = false;
    }

    protected void SetEffect(int extraDmg)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dmgExtra = extraDmg;
        owner.AddAttribute(attr, true);
    }
}

/// <summary>
/// On each triggered attack, deals an extra hit of the owner's GetDamage to the target, with slot
/// eUnknow.
/// </summary>
public class SpecialAttackAffix : CombatAttackAffixBase
{
    public SpecialAttackAffix()
    {}

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        Debug.Log(owner.actorName + " Special Attack");
        // The extra hit is magic damage of the owner's magic type when the owner attacks by magic,
        // and physical damage otherwise.
        if (owner.attackMode == AttackMode.eMagicAttack)
        {
            target.TakeMagicDamage(owner, owner.GetDamage(), owner.magicType, EquipSlot.eUnknow, false, true);
        }
        else
        {
            target.TakeAttackDamage(owner, owner.GetDamage(), EquipSlot.eUnknow, false, true);
        }

        return true;
    }
}

/// <summary>
/// Gives a new special-attack affix to each other living monster for which HasAffix(2) is false; no
/// value range is set on the new attr.
/// </summary>
public class SpecialAttackExAffix : AttributeAffixBase
{
    public SpecialAttackExAffix()
    { }

    protected override void SetEffect(float val)
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        foreach (Monster monster in monsters)
        {
            if (monster != null && monster.state != ActorState.eDied
                && monster != (Monster)owner
                && !monster.HasAffix(2))
            {
                MonsterAffixAttribute attr = new MonsterAffixAttribute();
                attr.type = MonsterAffixType.eSpecialAttack;

                AffixSkillBase affix = new SpecialAttackAffix();
                affix.SetAffixAttr(attr);
                affix.SetOwner(monster);
            }
        }
    }
}

public class SuckBloodAffix : CombatAttackAffixBase
{
    public SuckBloodAffix()
    { }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        // Heals a fraction of the last attack's damage, rounded up; for example, 35 damage at 0.5
        // gives ceil(17.5) = 18. There is no healing when the result is zero or less.
        int rate = Mathf.CeilToInt(owner.LastAttackDmg * affectVal);
        if (rate > 0)
        {
            owner.RestoreHp(rate, false);
        }

        Debug.Log(owner.actorName + " Suckblood hp " + rate.ToString());
        return true;
    }
}

public class SuckBloodExAffix : AttributeAffixBase
{
    public SuckBloodExAffix()
    { }

    protected override void SetEffect(float val)
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        foreach (Monster monster in monsters)
        {
            if (monster != null && monster.state != ActorState.eDied
                && monster != (Monster)owner
                && !monster.HasAffix(18))
            {
                MonsterAffixAttribute attr = new MonsterAffixAttribute();
                attr.type = MonsterAffixType.eSuckBlood;
                // Both bounds are set to 0.5, so each child heals half of its owner's last attack
                // damage through the calculation in SuckBloodAffix.
                attr.minVal = attr.maxVal = 0.5f;
                AffixSkillBase affix = new SuckBloodAffix();
                affix.SetAffixAttr(attr);
                affix.SetOwner(monster);
            }
        }
    }
}

/// <summary>
/// Raises the owner's extra damage in steps as the hero's HP falls, and lowers it again as the
/// hero's HP rises.
/// </summary>
public class TakeAdvantageAffix : EventAffixBase
{
    /// <summary>
    /// Hero HP in tenths at the last update, starting at 10 for full HP; the bonus in place is
    /// always (10 - currentLvl) * (int)affectVal.
    /// </summary>
    protected int currentLvl = 10;

    public TakeAdvantageAffix()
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

        if (isUsed && !isSuspend)
        {
            CheckWork();
        }

        return true;
    }

    protected void CheckWork()
    {
        Hero hero = Hero.GetInstance();
        if (hero != null && hero.state != ActorState.eDied)
        {
            // HP percent is rounded up into tenths, so 0.63 becomes 7; a drop from 10 to 7 adds 3
            // * (int)affectVal, and a later rise to 9 gives a diff of -2 and removes two steps.
            int lvl = Mathf.CeilToInt(hero.attrHpPercent * 10);
            int lvlDiff = currentLvl - lvl;
            if (lvlDiff != 0)
            {
                    currentLvl = lvl;
                    SetEffect(lvlDiff * (int)affectVal);
            }
        }
    }

    public override void Resume()
    {
        base.Resume();

        CheckWork();

        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        // Removes the whole accumulated bonus and returns to the full-HP level, so a later Resume
        // starts from zero.
        SetEffect(-1 * (10 - currentLvl) * (int)affectVal);
        currentLvl = 10;

        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend();

        base.UnInit();
    }

    protected void SetEffect(int extraDmg)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dmgExtra = extraDmg;
        owner.AddAttribute(attr, true);

        Hero hero = Hero.GetInstance();
        // The attack-up state stays while this change was positive or the hero is at or below 90%
        // HP.
        if (extraDmg > 0 || hero.attrHpPercent <= 0.9f)
        {
            owner.SetBehaviorState(ActorBuffState.eAtkUp);
        }
        else
        {
            owner.ResetBehaviorState(ActorBuffState.eAtkUp);
        }
    }
}

public class UnblockAffix : AttributeAffixBase
{
    public UnblockAffix()
    { }

    protected override bool Init()
    {
        // The state is set on the target, not on the owner.
        target.SetBehaviorState(ActorBehaviorState.eUnblock);
        return true;
    }
}

public class WeakenAffix : DiedAffixBase
{
    /// <summary>
    /// Weaken stacks applied to the hero since the last Reset; this is the count shown on the
    /// weaken debuff.
    /// </summary>
    public static int overlapCount;
    public WeakenAffix()
    { }

    /// <summary>
    /// Sum of all values added to the hero's dmgAllBuff by the stacks, so Cleaner can remove them
    /// in one step.
    /// </summary>
    public static int weakenVal = 0;

    public override bool AutoWork()
    {
        // Short-circuiting means SetEffect runs only after the base check passes and the target
        // has an attackActor; if it is blocked, AutoWork returns false.
        if (!base.AutoWork() || target.attackActor == null || !SetEffect((int)affectVal))
        {
            return false;
        }

        Debug.Log("WeakenAffix trigger!");

        return true;
    }

    public static bool SetEffect(int val)
    {
        Hero hero = Hero.GetInstance();
        // Any one of these three states on the hero blocks the stack and leaves every counter
        // unchanged.
        if(hero.HasBehaviorState(ActorBuffState.eWeakenImmune) || hero.HasBehaviorState(ActorBuffState.eAllImmune) || hero.HasBehaviorState(ActorBuffState.eDebuffAntiByProp))
        { return false; }

        // Example: two stacks with val 5 add 10 to dmgAllBuff, leave weakenVal at 10 and set
        // overlapCount to 2.
        Hero.GetInstance().dmgAllBuff += val;
        weakenVal+=val;
        overlapCount++;
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eWeaken, overlapCount);
        return true;
    }

    public static void Cleaner()
    {
        // Subtracts the accumulated total; Reset then zeroes both counters, so the debuff display
        // is given 0.
        Hero.GetInstance().dmgAllBuff += -1 * weakenVal;
        Reset();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eWeaken, overlapCount);
    }

    public static void Reset()
    {
        weakenVal = 0;
        overlapCount = 0;
    }
}
