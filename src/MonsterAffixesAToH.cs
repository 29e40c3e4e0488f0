/*
 * Monster affixes built on the affix base classes: SetOwner or SetTarget starts each one, AutoWork
 * re-checks it on every passing call, and Suspend/Resume/UnInit switch it off and on or tear it
 * down. The whole-board auras (armor, attack, shield, exit lock, restore lock, hit rate) keep
 * static counters and static monster lists shared by every instance of their class. That way an
 * effect on all monsters or on the hero is applied once and removed only when the last instance
 * lets go, and static Reset, Flush or Cleaner methods let outside code clear or resync that state.
 * The other affixes act on their own owner or target (countdowns, kill and grid counters, random
 * heals, damage redirection, relocation), and two of them attach new affix instances to other
 * monsters.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 星图装备怪物词条
/// </summary>


/// <summary>
/// 全怪抗魔
/// </summary>
public class ArmorAllMonsterAffix : EventAffixBase
{
    /// <summary>
    /// 引用计数器：当场景内，有一个该词条存在时候就会+1。
    /// 与Suspend()和Resume()的处理逻辑不同，因为SuspendAffix影响的是角色自身，而该词条影响的是全部
    /// </summary>
    public static int refCount = 0;
    /// <summary>
    /// 怪物数组：单一全局唯一
    /// </summary>
    protected static List<Monster> monsterList = new List<Monster>();

    /// <summary>
    /// Sets the two base-class flags that every whole-board aura in this file also sets; SetOwner
    /// then does the real start-up.
    /// </summary>
    public ArmorAllMonsterAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    /// <summary>
    /// SetOwner ends in Resume, so attaching the affix counts this instance at once and buffs every
    /// living monster already on the board.
    /// </summary>
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    /// <summary>
    /// After the base gate passes, a used and unsuspended instance rescans the board so monsters
    /// that appeared later also get the buff; monsters already in the shared list are skipped, so
    /// no monster gets the buff twice.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;
        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }
        return true;
    }

    /// <summary>
    /// Base Resume runs first, then the owner's domain effect, the board scan, and only then the
    /// shared counter increment.
    /// </summary>
    public override void Resume()
    {
        base.Resume();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters();
        ++refCount;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        // The owner leaves the shared list before the revert loop, so the loop below never touches
        // the owner itself.
        monsterList.Remove((Monster)owner);
        --refCount;
        // Only the last instance to leave strips the buff. With two armor monsters, the first
        // Suspend drops refCount from 2 to 1 and the others stay buffed; the second drops it to 0,
        // reverts every listed monster and clears the shared list.
        if (refCount <= 0)
        {
            for (int i = 0; i < monsterList.Count; ++i)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {
                    // Passes -affectVal, the opposite of the value CheckMonsters applied to the
                    // same monster.
                    SetEffect(monster, -1 * affectVal);
                    monster.ResetBehaviorState(ActorBuffState.eDefUp);
                }
            }
            Reset();
        }
        isUsed = false;
    }

    /// <summary>
    /// Walks GameData.GetAllMonsters and skips null, dead and already-listed monsters. Adding each
    /// buffed monster to the static list is what prevents stacking when several instances or
    /// repeated AutoWork calls scan the same board. IndexOf makes each scan cost roughly board size
    /// times list size.
    /// </summary>
    protected void CheckMonsters()
    {
        List<Monster> monsterList1 = GameData.GetAllMonsters();
        for (int i = 0; i < monsterList1.Count; ++i)
        {
            Monster monster = monsterList1[i];
            if (monster != null && monster.state != ActorState.eDied && monsterList.IndexOf(monster) == -1)
            {
                SetEffect(monster, affectVal);
                monster.SetBehaviorState(ActorBuffState.eDefUp);
                monsterList.Add(monster);
            }
        }
    }

    /// <summary>
    /// Suspend runs before the base teardown, so this instance's reference is released and the
    /// domain effect is cleared as part of uninitialising.
    /// </summary>
    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }
    

    protected void SetEffect(Monster monster, float rate)
    {
        monster.setBuffDefenceRate(rate);
    }

    /// <summary>
    ///  清除静态字段
    /// </summary>
    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}


/// <summary>
///  全怪攻击+一定比例
/// </summary>
public class AtkAuraAffix : EventAffixBase
{
    /// <summary>
    /// 引用计数器：当场景内，有一个该词条存在时候就会+1。
    /// 与Suspend()和Resume()的处理逻辑不同，因为SuspendAffix影响的是角色自身，而该词条影响的是全部
    /// </summary>
    public static int refCount = 0;
    /// <summary>
    /// 怪物数组：单一全局唯一
    /// </summary>
    protected static List<Monster> monsterList = new List<Monster>();

    public AtkAuraAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    /// <summary>
    /// Same rescan as the armor aura: each new living monster gets the attack bonus once and is
    /// then listed.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;
        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }

        return true;
    }

    /// <summary>
    /// The counter rises after the scan, so buffs applied inside this Resume still see the previous
    /// refCount in SetEffect; they are positive, so the count does not affect them.
    /// </summary>
    public override void Resume()
    {
        base.Resume();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        CheckMonsters();
        ++refCount;
        isUsed = true;
    }

    /// <summary>
    /// The owner is removed from the list first, and refCount is decremented before the revert
    /// loop. As a result, SetEffect sees refCount 0 during the final revert and clears the attack
    /// icon.
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        monsterList.Remove((Monster)owner);
        --refCount;
        if (refCount <= 0)
        {
            for (int i = 0; i < monsterList.Count; ++i)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {
                    SetEffect(monster, -1 * affectVal);
                    monster.ResetBehaviorState(ActorBuffState.eDefUp);
                }
            }
            Reset();
        }
        isUsed = false;
    }

    /// <summary>
    /// Unlike the armor version, the behavior icon is handled inside SetEffect rather than here.
    /// </summary>
    protected void CheckMonsters()
    {
        List<Monster> monsterList1 = GameData.GetAllMonsters();
        for (int i = 0; i < monsterList1.Count; ++i)
        {
            Monster monster = monsterList1[i];
            if (monster != null && monster.state != ActorState.eDied && monsterList.IndexOf(monster) == -1)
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
    /// Sends a fresh BaseAttribute holding only atkRate through SetExtAttr. A positive rate always
    /// shows eAtkUp. A negative rate clears eAtkUp only when refCount is 0. For example, with one
    /// aura left and its Suspend dropping refCount to 0, each listed monster gets -affectVal and
    /// loses the icon.
    /// </summary>
    protected void SetEffect(Monster monster, float rate)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = rate;
        monster.SetExtAttr(attr);
        if (rate > 0f)
        {
            monster.SetBehaviorState(ActorBuffState.eAtkUp);
        }
        else if (refCount == 0)
        {
            monster.ResetBehaviorState(ActorBuffState.eAtkUp);
        }
    }

    /// <summary>
    ///  清除静态字段
    /// </summary>
    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}

/// <summary>
///  全怪攻击+额外固定伤害
/// </summary>
public class AtkAuraExAffix : EventAffixBase
{
    /// <summary>
    /// 怪物数组：单一全局唯一
    /// </summary>
    protected static List<Monster> monsterList = new List<Monster>();
    /// <summary>
    /// Number of aura owners the current group bonus was last computed for. It starts at 1 because
    /// a lone owner gets no group bonus.
    /// </summary>
    protected static int curCount = 1;

    public AtkAuraExAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;

    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    /// <summary>
    /// AutoWork passes no initActor. Since only Resume adds owners, these calls mostly resync
    /// curCount after owners die or leave.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }

        return true;
    }

    /// <summary>
    /// 检查怪物加伤情况
    /// </summary>
    /// <param name="initActor">若不为空且在怪物组中，说明是Resume调用的</param>
    protected void CheckMonsters(Monster initActor = null)
    {

        if (monsterList.Count >= 1)
        {

            int decCount = monsterList.Count - curCount;

            if (decCount > 0)
            {
                // val1 is the old per-monster bonus step count and val2 the new one. Subtracting
                // val1 and adding val2 moves each owner from its old bonus to the new one.
                int val1 = curCount - 1;
                int val2 = monsterList.Count - 1;
                //加亡灵萨的怪物数量发生了增减
                for (int i = monsterList.Count - 1; i >= 0; --i)
                {
                    Monster monster = monsterList[i];
                    if (monster != null && monster.state != ActorState.eDied)
                    {
                        // Trace with affectVal 5, going from two owners to three: the existing
                        // owners get −5 then +10 and end at 10, while the newcomer (initActor)
                        // skips the subtraction and just gets +10.
                        if (val1 > 0)
                        {
                            //Resume中的CheckMonsters，就不需要减去原来的值，
                            //因为在SetOwner中的initValue是针对本身生效的值，
                            //而不是成为lich引用后针对整个怪物组的值
                            if (initActor != null && monster != initActor || initActor == null)
                                SetEffect(monster, -val1 * (int)affectVal);
                        }

                        if (val2 > 0)
                        {
                            SetEffect(monster, val2 * (int)affectVal);
                        }
                    }
                    else
                    {
                        // Dead or null entries are dropped. The loop runs backwards, so removing
                        // the current index does not skip an element.
                        monsterList.Remove(monster);
                    }
                }
            }
        }
        // Recorded after any removals, so the next call compares against the living count.
        curCount = monsterList.Count;
    }

    public override void Resume()
    {
        base.Resume();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, true);
        // The owner is added before CheckMonsters, so the count that call sees already includes
        // it.
        monsterList.Add((Monster)owner);
        CheckMonsters((Monster)owner);
        isUsed = true;
    }

    /// <summary>
    /// Each remaining living owner loses one step of affectVal. For example, three owners at
    /// 2×affectVal drop to one remaining-owner step each when one leaves. curCount is not touched
    /// here, so the next CheckMonsters sees a smaller list and only resyncs the counter.
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();
        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        monsterList.Remove((Monster)owner);
        for (int i = monsterList.Count - 1; i >= 0; --i)
        {
            Monster monster = monsterList[i];
            if (monster != null && monster.state != ActorState.eDied)
            {
                SetEffect(monster, (int)affectVal * -1);
            }
            else
            {
                monsterList.Remove(monster);
            }
        }
        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }

    /// <summary>
    /// The (int) casts at the call sites truncate affectVal toward zero, so 2.7 becomes 2. The icon
    /// stays on while the value is positive or more than one owner is listed. A negative delta with
    /// a single owner clears it.
    /// </summary>
    protected void SetEffect(Monster monster, int extraDmg)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dmgExtra = extraDmg;

        monster.SetExtAttr(attr);

        if (extraDmg > 0 || monsterList.Count > 1)
        {
            monster.SetBehaviorState(ActorBuffState.eAtkUp);
        }
        else
        {
            monster.ResetBehaviorState(ActorBuffState.eAtkUp);
        }
    }

    /// <summary>
    ///  清除静态字段
    /// </summary>
    public static void Reset()
    {
        monsterList.Clear();
        // Restores the initial value of 1 so that the first owner to join after a reset produces
        // no bonus.
        curCount = 1;
    }
}

/// <summary>
///  至多两个禁魔
/// </summary>
public class BounceExAffix : AttributeAffixBase
{

    /// <summary>
    /// autoRefresh is only stored; the base class decides what it does.
    /// </summary>
    public BounceExAffix(bool autoRefresh = false)
    {
        this.isAutoRefresh = autoRefresh;
    }

    /// <summary>
    /// The val argument is ignored. Every other living monster for which HasAffix(15) is false gets
    /// its own new BounceAffix with type eThornArmor and a fixed min and max of 0.5. The attribute
    /// is set before SetOwner so it is already in place when the new affix starts.
    /// </summary>
    protected override void SetEffect(float val)
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        foreach (Monster monster in monsters)
        {
            if (monster != null && monster.state != ActorState.eDied && monster != (Monster)owner && !monster.HasAffix(15))
            {
                MonsterAffixAttribute affixAttr = new MonsterAffixAttribute();
                affixAttr.type = MonsterAffixType.eThornArmor;
                affixAttr.minVal = affixAttr.maxVal = 0.5f;

                AffixSkillBase affix = new BounceAffix();
                affix.SetAffixAttr(affixAttr);
                affix.SetOwner(monster);
            }
        }
    }
}

/// <summary>
/// 战吼
/// </summary>
public class CallerAffix : GridRoundAffixBase
{
    public CallerAffix()
    {
    }

    /// <summary>
    /// 自动初始化
    /// </summary>
    /// <param name="owner"></param>
    public override void SetOwner(Actor owner)
    {
        base.SetOwner(owner);
        AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        // Acts only when the owner's own mask grid is bound to a monster. It then clicks the first
        // unblocked mask grid that is also bound to a monster, and the break stops after that one.
        if (maskGrid != null
            && maskGrid.bindObject != null
            && maskGrid.bindType == MaskGridBindType.eMonster)
        {
            List<MaskGrid> maskGrids = GridWork.GetAllUnblockMaskGrids();
            foreach (MaskGrid grid in maskGrids)
            {
                if (grid.bindObject != null && grid.bindType == MaskGridBindType.eMonster)
                {
                    grid.OnLeftClickWithMask(true);
                    break;
                }
            }
        }
        // Reached whenever the base gate passes, even if nothing was clicked, so the affix is
        // spent either way.
        UnInit();

        Debug.Log("CallerAffix trigger!");
        return true;
    }

}

/// <summary>
/// 怯懦
/// isSuspend 受兔子精作用效果
/// </summary>
public class CowardiceAffix : RoundAffixBase
{
    /// <summary>
    /// Snapshot of GameData.currentKilled taken at SetOwner time; later kills are measured from it.
    /// </summary>
    protected int preCount;

    public CowardiceAffix()
    {

    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        preCount = GameData.currentKilled;
    }

    /// <summary>
    /// Any rise in the kill counter triggers exactly one penalty, however many kills happened in
    /// between. For example, preCount 5 and currentKilled 8 give one SetEffect, and preCount
    /// becomes 8.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork() || owner == null || owner.state == ActorState.eDied || isSuspend)
            return false;

        int val = GameData.currentKilled - preCount;
        if (val > 0)
        {
            preCount = GameData.currentKilled;
            SetEffect(0.1f, 0.1f);
        }
        return true;
    }

    /// <summary>
    /// Calls setHpByRate(hpRate, 1) on the owner and lowers attack through a negative atkRate in
    /// SetExtAttr, marking eAtkDown each time.
    /// </summary>
    protected void SetEffect(float hpRate, float atkRate)
    {
        owner.setHpByRate(hpRate, 1);
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.atkRate = -atkRate;
        owner.SetExtAttr(attr);
        owner.SetBehaviorState(ActorDebuffState.eAtkDown);
    }
}

/// <summary>
/// 治疗师
/// </summary>
public class CurerAffix : RoundAffixBase
{
    public CurerAffix()
    {

    }

    /// <summary>
    /// The owner is marked eCanNotHurt as soon as it is attached; Cure later toggles it depending
    /// on how many monsters are left.
    /// </summary>
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        owner.SetBehaviorState(ActorBehaviorState.eCanNotHurt);
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        // Healing is skipped while suspended or while the owner carries eInActive, but the base
        // gate still runs.
        if (!isSuspend && !owner.HasBehaviorState(ActorBehaviorState.eInActive))
            Cure();

        return true;
    }

    /// <summary>
    /// With one monster or none on the board, the owner loses eCanNotHurt and nothing is healed.
    /// Otherwise one random monster is picked. If the pick is the owner, Cure calls itself, which
    /// fetches the list again and re-rolls.
    /// </summary>
    protected void Cure()
    {
        List<Monster> monsters = GameData.GetAllMonsters();

        if (monsters.Count <= 1)
        {
            owner.ResetBehaviorState(ActorBehaviorState.eCanNotHurt);
            return;
        }

        owner.SetBehaviorState(ActorBehaviorState.eCanNotHurt);

        int index = UnityEngine.Random.Range(0, monsters.Count);
        Monster target = monsters[index];
        if (target != owner)
        {
            // A wounded target (attrHpPercent below 1) regains the owner's hpAdd. A full-health
            // target instead gains hpAdd as extra hp through SetExtAttr, shown as a green number.
            // For example, hpAdd 20 on a full target adds 20 hp and floats "20".
            if (target.attrHpPercent < 1f)
            {
                target.RestoreHp(((Monster)owner).hpAdd);
            }
            else
            {
                BaseAttribute attr = new BaseAttribute();
                attr.hp = ((Monster)owner).hpAdd;
                target.SetExtAttr(attr);
                target.showUIFloatString(attr.hp.ToString(), Color.green);
                target.SetBehaviorState(ActorBuffState.eHpUp);
            }
        }
        else
        {
            Cure();
        }
    }

    /// <summary>
    /// The base teardown runs first, then the owner's eCanNotHurt mark is cleared.
    /// </summary>
    protected override void UnInit()
    {
        base.UnInit();
        owner.ResetBehaviorState(ActorBehaviorState.eCanNotHurt);
    }
}

/// <summary>
/// 诅咒
/// </summary>
public class CurseAffix : DiedAffixBase
{
    /// <summary>
    /// 增加诅咒的总值
    /// </summary>
    public static int curseVal;

    public CurseAffix()
    {

    }

    /// <summary>
    /// 叠加计数
    /// </summary>
    public static int overlapCount = 0;

    /// <summary>
    /// Short-circuit order matters: SetEffect, which changes the hero, runs only after the base
    /// gate passes and target.attackActor is set.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork() || target.attackActor == null || !SetEffect((int)affectVal))
            return false;
        Debug.Log("CurseAffix trigger!");
        return true;
    }

    /// <summary>
    /// Returns false and changes nothing if the hero has any of the three immunity states.
    /// Otherwise it adds val to the hero's hp through SetExtAttr and accumulates the running total
    /// and stack count. For example, two triggers of 5 leave curseVal 10 and overlapCount 2, and
    /// the debuff display shows 2.
    /// </summary>
    public static bool SetEffect(int val)
    {
        Hero hero = Hero.GetInstance();

        if (hero.HasBehaviorState(ActorBuffState.eCurseImmune) || hero.HasBehaviorState(ActorBuffState.eAllImmune)
            || hero.HasBehaviorState(ActorBuffState.eDebuffAntiByProp))
            return false;

        BaseAttribute attr = new BaseAttribute();
        attr.hp += val;
        hero.SetExtAttr(attr);
        curseVal += val;
        overlapCount++;
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eCurse, overlapCount);
        return true;
    }

    /// <summary>
    /// 强制同步伤害
    /// </summary>
    public static void ForceInit()
    {
        BaseAttribute attr = new BaseAttribute();
        attr.hp += curseVal;
        Hero.GetInstance().SetExtAttr(attr);
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eCurse, overlapCount);
    }

    /// <summary>
    /// 清除退出状态对英雄的伤害加成
    /// </summary>
    public static void Cleaner()
    {
        // Applies −curseVal to cancel the accumulated total. Reset runs before setDeBuff, so the
        // display is refreshed with a count of 0.
        BaseAttribute attr = new BaseAttribute();
        attr.hp += -1 * curseVal;
        Hero.GetInstance().SetExtAttr(attr);
        Reset();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eCurse, overlapCount);
    }

    /// <summary>
    ///  清除静态字段
    /// </summary>
    public static void Reset()
    {
        curseVal = 0;
        overlapCount = 0;
    }
}

/// <summary>
/// 格死我了
/// </summary>
public class DeathByGridAffix : EventAffixBase
{
    public DeathByGridAffix()
    {
        isTargetSelf = true;
    }

    /// <summary>
    /// Checks as soon as a target is set, as well as on later AutoWork calls.
    /// </summary>
    public override void SetTarget(Actor actor)
    {
        base.SetTarget(actor);
        AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;
        // Kills a living target only when not suspended and when GetPointLIRMaskGridByMool returns
        // an empty list for the target's position. It restores 1 hp and then calls _Die with eDied
        // and false.
        if (target != null && target.state != ActorState.eDied && GridWork.GetPointLIRMaskGridByMool(target.MatrixPos).Count == 0
            && !isSuspend)
        {
            target.RestoreHp(1f);
            ((Monster)target)._Die(ActorState.eDied, false);
        }
        Debug.Log("DeathByGridAffix trigger!");
        return true;
    }
}

/// <summary>
/// 死亡线
/// </summary>
public class DeathLineAffix : AttributeAffixBase
{
    public DeathLineAffix()
    {
    }

    /// <summary>
    /// Marks the target eUndeadOnce and always reports success.
    /// </summary>
    protected override bool Init()
    {
        target.SetBehaviorState(ActorBuffState.eUndeadOnce);
        return true;
    }
}

/// <summary>
/// 加伤词条：dmg = target.hp + target.extra
/// </summary>
public class DmgTransferAffix : EventAffixBase
{
    /// <summary>
    /// Helper affix created with this one; it receives the same attribute and owner in SetOwner and
    /// handles the damage redirection.
    /// </summary>
    protected DmgTransferExAffix dmgTransfer;

    public DmgTransferAffix()
    {
        dmgTransfer = new DmgTransferExAffix();
        isClearByLevel = true;
    }

    /// <summary>
    /// The helper gets the attribute before its own SetOwner. The owner is marked isShareHp so
    /// CheckWork counts it among the shared-hp monsters.
    /// </summary>
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        //不能使用remove操作直接Resume，因为remove是对类的owner做增益状态的移除，而不是对monsterBase
        //就是Resume恢复了，但是still在monsters中
        dmgTransfer.SetAffixAttr(attr);
        dmgTransfer.SetOwner(actor);
        ((MonsterBase)actor).isShareHp = true;
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        if (isUsed && !isSuspend)
        {
            CheckWork();
        }

        return true;
    }

    /// <summary>
    /// Counts isShareHp monsters. If every monster on the board shares hp, the owner is made
    /// hurtable. For example, three monsters with two sharing gives 3−2=1, so the owner stays
    /// protected. Once eForceBeHurted is set, this branch is taken on every later call, because
    /// nothing in this class clears that state.
    /// </summary>
    protected void CheckWork()
    {
        int shareCount = 0;
        List<Monster> monsterList = GameData.GetAllMonsters();
        foreach (Monster m in monsterList)
        {
            if (m.isShareHp)
                shareCount++;
        }

        if (monsterList.Count - shareCount <= 0 || owner.HasBehaviorState(ActorDebuffState.eForceBeHurted))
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

    /// <summary>
    /// Makes the owner hurtable. Because CheckWork honors an existing eForceBeHurted, a later
    /// Resume keeps the owner hurtable.
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();
        owner.SetBehaviorState(ActorDebuffState.eForceBeHurted);
        owner.ResetBehaviorState(ActorBehaviorState.eCanNotBeHurted);
        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend(); 
        base.UnInit();
    }

}


/// <summary>
/// 辅助加伤词条
/// </summary>
public class DmgTransferExAffix : CombatBeAttackAffixBase
{
    public DmgTransferExAffix()
    {
    }

    /// <summary>
    /// Acts only when the owner is protected and was hit. The damage is LastHurtDmg, or, if that is
    /// zero or less, target's main-hand damage plus off-hand damage when it has a second weapon.
    /// The total is doubled and dealt to one random monster that does not share hp. For example,
    /// main hand 12 and off hand 8 give 20, then 40.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;
        if (owner.HasBehaviorState(ActorBehaviorState.eCanNotBeHurted) && owner.isBeHited)
        {
            int totalValue = owner.LastHurtDmg;
            if (totalValue <= 0)
            {
                totalValue = target.GetDamage(EquipSlot.eMainHand);
                if (target.isHaveSecondWeapon())
                {
                    totalValue += target.GetDamage(EquipSlot.eHelpHand);
                }
            }

            totalValue *= 2;
            Debug.Log("total dmg =>" + totalValue);
            List<Monster> monsters = new List<Monster>();
            List<Monster> monsterList = GameData.GetAllMonsters();
            foreach(Monster m in monsterList)
            {
                //不能为辅助血
                if(!m.isShareHp)
                    monsters.Add(m);
            }
            if (monsters.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, monsters.Count);
                Monster target1 = monsters[index];
                if (target1 != null && target1.state != ActorState.eDied)
                {
                    // The redirected hit follows target's attackMode: magic damage with its
                    // magicType for magic attackers, physical attack damage otherwise.
                    if (target.attackMode == AttackMode.eMagicAttack)
                        target1.TakeMagicDamage(target, totalValue, target.magicType, EquipSlot.eMainHand, 
                            false, true);
                    else
                        target1.TakeAttackDamage(target, totalValue, EquipSlot.eMainHand, false, true);
                }
            }
        }
        return true;
    }
}
/// <summary>
/// 闪光弹
/// </summary>
public class DodgeDecAffix : GridRoundAffixBase
{

    /// <summary>
    /// Opened-grid count already charged for; it starts at the int default of 0.
    /// </summary>
    protected int openGridCount;

    public DodgeDecAffix()
    {
    }

    /// <summary>
    /// The immediate AutoWork charges for grids opened before attachment. With 10 grids already
    /// open, the first call applies 10×affectVal.
    /// </summary>
    public override void SetOwner(Actor owner)
    {
        base.SetOwner(owner);
        AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        // Only runs while a mask grid is set and the affix is not suspended. openGridCount
        // advances only when a change is applied, so grids opened during suspension are charged in
        // one batch afterwards. For example, going from 10 to 13 applies 3×affectVal.
        if (maskGrid != null && !isSuspend)
        {
            int forval = GameData.openedGridList.Count - openGridCount;
            if (forval > 0)
            {
                SetEffect(forval * affectVal);
                openGridCount = GameData.openedGridList.Count;
            }
        }

        return true;
    }

    /// <summary>
    /// Sends the dodge change through SetExtAttr on the owner.
    /// </summary>
    protected void SetEffect(float val)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.dodgeRate = val;
        owner.SetExtAttr(attr);
        Debug.Log("DodgeDecAffix trigger!");
    }
}

/// <summary>
/// 幸运的我
/// </summary>
public class DodgeRateIncAffix : AttributeAffixBase
{
    public DodgeRateIncAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    /// <summary>
    /// Adds val as dodgeRate to the target, passing isAutoRefresh through to AddAttribute.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attr = new BaseAttribute();
            attr.extAttr.dodgeRate = val;
            target.AddAttribute(attr, isAutoRefresh);
            Debug.Log("DodgeRateIncAffix trigger!");
        }
    }
}

/// <summary>
/// 逃出生天
/// </summary>
public class EscapeAffix : RoundAffixBase
{
    public EscapeAffix()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        // Returns false, skipping the move, unless the owner is alive, was hit and is not
        // suspended.
        if (owner == null || owner.state == ActorState.eDied
             || !owner.isBeHited || isSuspend)
            return false;
        // The effect plays at the old position before any move. The owner is then bound to a
        // random cached grid of type eUnknow, which is switched to eMask.
        List<MaskGrid> missingGrids = GridWork.GetCatcheMaskGrids(MaskGridBindType.eUnknow);
        if (missingGrids.Count > 0)
        {
            SkillFxManager.PlayIceNpc(GridBase.MatrixFit((int)owner.MatrixPos.x,
                (int)owner.MatrixPos.y, 0));
            int index = UnityEngine.Random.Range(0, missingGrids.Count);
            MaskGrid toGrid = missingGrids[index];
            toGrid.bindObject = owner.gameObject;
            toGrid.bindType = MaskGridBindType.eMonster;
            toGrid.ChangeGameStateForBlockGrid(GridState.eMask);
            //隐藏掉将消失的怪物，并通知周围的怪物，解缠自身
            owner.gameObject.SetActive(false);
            owner.immidiatelyRevisionAutomOnLeave();
            //更新怪物NextPoint
            Vector2 fromPos = owner.MatrixPos;
            owner.MatrixPos = toGrid.MatrixPos;
            owner.FitPosition();
            owner.immidiatelyRevisionAutomOnJoin();
            HelpBehavior.GetInstance().DelayUpdateGrids(fromPos);
        }

        Debug.Log("EscapeAffix!");
        return true;
    }
}


/// <summary>
/// 腐蚀
/// </summary>
public class EtchAffix : DiedAffixBase
{
    /// <summary>
    /// 叠加计数
    /// </summary>
    public static int overlapCount = 0;

    public EtchAffix()
    {

    }
    /// <summary>
    /// 增加腐蚀的总值
    /// </summary>
    public static int etchVal = 0;

    /// <summary>
    /// Same gating as the curse affix: the hero is changed only after the base gate passes and
    /// attackActor is set.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork() || target.attackActor == null || !SetEffect((int)affectVal))
            return false;
        Debug.Log("EtchAffix trigger!");
        return true;
    }

    /// <summary>
    /// Does nothing and returns false under any of the three immunities. Otherwise it adds val
    /// directly to the hero's takeDmgAllDebuff field and accumulates the total and stack count for
    /// later undoing.
    /// </summary>
    public static bool SetEffect(int val)
    {
        Hero hero = Hero.GetInstance();

        if (hero.HasBehaviorState(ActorBuffState.eEtchImmune) || hero.HasBehaviorState(ActorBuffState.eAllImmune)
            || hero.HasBehaviorState(ActorBuffState.eDebuffAntiByProp))
            return false;

        Hero.GetInstance().takeDmgAllDebuff += val;

        etchVal += val;
        overlapCount++;
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eEtch, overlapCount);
        return true;
    }

    /// <summary>
    /// 清除退出状态对英雄的伤害加成
    /// </summary>
    public static void Cleaner()
    {
        // Subtracts the accumulated total from takeDmgAllDebuff. Reset runs before the display
        // refresh, so the display shows 0 stacks.
        Hero.GetInstance().takeDmgAllDebuff += -1 * etchVal;
        Reset();
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eEtch, overlapCount);
    }

    /// <summary>
    ///  清除静态字段
    /// </summary>
    public static void Reset()
    {
        etchVal = 0;
        overlapCount = 0;
    }
}

/// <summary>
/// 守财奴
/// </summary>
public class ExitGuardAffix : EventAffixBase
{
    /// <summary>
    /// 引用计数器：当场景内，有一个ExitGuard存在时候就会+1。
    /// 与Suspend()和Resume()的处理逻辑不同，因为SuspendAffix影响的是角色自身，而ExitGuard影响的是全部
    /// </summary>
    public static int refCount = 0;
    public ExitGuardAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    /// <summary>
    /// Every resumed instance keeps Portal.isEnable false.
    /// </summary>
    public override void Resume()
    {
        base.Resume();

        ++refCount;
        Portal.isEnable = false;
        isUsed = true;
    }

    /// <summary>
    /// Only when the count drops to zero or below is the portal re-enabled.
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();

        --refCount;
        if (refCount <= 0)
            Portal.isEnable = true;
        isUsed = false;
    }

    /// <summary>
    /// Unlike the monster auras, the base teardown runs here before Suspend releases the count.
    /// </summary>
    protected override void UnInit()
    {
        base.UnInit();
        Suspend();
    }

    /// <summary>
    /// 更新怪物的引用技数
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        if (refCount > 0)
            Portal.isEnable = false;
        else
            Portal.isEnable = true;
    }
}

/// <summary>
/// 爆炸专家
/// </summary>
public class ExplodeAffix : RoundAffixBase
{
    /// <summary>
    /// One sound source shared by every explode affix, created on first use.
    /// </summary>
    static AudioSource audio;
    /// <summary>
    /// Per-instance countdown, replaced in SetOwner with (int)affectVal + 1.
    /// </summary>
    protected int countDown = 3;

    public ExplodeAffix()
    {
    }

    /// <summary>
    /// 爆炸词条怪物的计数
    /// </summary>
    public static int explodeCount = 0;

    /// <summary>
    /// The first passing call only sets isUsed and does not count down. Trace with affectVal 2:
    /// countDown starts at 3, the first call sets isUsed, and the next three calls take it to 0, so
    /// the explosion happens on the fourth call. Sleep, petrification, eInActive and suspension all
    /// pause the count.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;

        Monster monster = owner as Monster;

        if (!monster.HasBehaviorState(ActorDebuffState.eSleep) && !monster.HasBehaviorState(ActorDebuffState.ePetrochemical)
            && !owner.HasBehaviorState(ActorBehaviorState.eInActive) && !isSuspend && isUsed)
            countDown--;

        if (isUsed != true)
            isUsed = true;

        if (countDown <= 0)
        {
            Actor hero = Hero.GetInstance();
            if (hero != null)
            {
                // Hero damage is the owner's main-hand damage times affectVal, truncated to int:
                // 15×2 gives 30. The owner is then marked dead, its hit flag cleared and the boom
                // effect played. The method returns false.
                int val = (int)(owner.GetDamage(EquipSlot.eMainHand) * affectVal);
                hero.DecreaseHP(val);
                hero.showUIFloatString(val.ToString(), Color.red);
            }
            monster.UpdateActorState(ActorState.eDied, true);
            monster.isBeHited = false;
            SkillFxManager.PlayBoom(owner.transform.localPosition);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Increments the shared count and starts the shared sound, creating it through AudioManager
    /// the first time or replaying it after that.
    /// </summary>
    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        countDown = (int)affectVal + 1;
        explodeCount += 1;
        if (explodeCount > 0)
        {
            if (audio == null)
                audio = AudioManager.GetInstance().PlayPinPom();
            else
                audio.Play();
        }
    }

    /// <summary>
    /// The count is clamped at zero, and the shared sound stops once no exploding monster is
    /// counted.
    /// </summary>
    protected override void UnInit()
    {
        explodeCount -= 1;
        if (explodeCount < 0)
            explodeCount = 0;

        if (explodeCount <= 0)
            audio.Stop();
        base.UnInit();
    }

    /// <summary>
    /// Stops the shared sound for all exploding monsters, not only this one.
    /// </summary>
    public override void OnPetrochemicalDebuffSet()
    {
        if (audio != null)
            audio.Stop();
    }

    public override void Resume()
    {
        base.Resume();
        explodeCount += 1;
        audio.Play();
    }

    public override void Suspend()
    {
        base.Suspend();
        audio.Stop();
        explodeCount -= 1;
    }
}

/// <summary>
/// 辅助爆炸
/// </summary>
public class ExplodeExAffix : AttributeAffixBase
{
    public ExplodeExAffix()
    {
    }

    /// <summary>
    /// The val argument is ignored. Every other living monster for which HasAffix(21) is false gets
    /// a new ExplodeAffix with type eExplode and fixed min and max of 2. SetAffixAttr runs before
    /// SetOwner, and ExplodeAffix.SetOwner computes its countdown from affectVal.
    /// </summary>
    protected override void SetEffect(float val)
    {
        List<Monster> monsters = GameData.GetAllMonsters();
        foreach (Monster monster in monsters)
        {
            if (monster != null && monster.state != ActorState.eDied && monster != (Monster)owner && !monster.HasAffix(21))
            {
                MonsterAffixAttribute affixAttr = new MonsterAffixAttribute();
                affixAttr.type = MonsterAffixType.eExplode;
                affixAttr.minVal = affixAttr.maxVal = 2f;

                AffixSkillBase affix = new ExplodeAffix();
                affix.SetAffixAttr(affixAttr);
                affix.SetOwner(monster);
            }
        }
    }
}

/// <summary>
/// 探测者
/// </summary>
public class Explorer : GridRoundAffixBase
{
    public Explorer()
    {
    }

    /// <summary>
    /// 自动初始化
    /// </summary>
    /// <param name="owner"></param>
    public override void SetOwner(Actor owner)
    {
        // Like CallerAffix, SetOwner runs AutoWork at once and AutoWork ends in UnInit, so the
        // affix acts once.
        base.SetOwner(owner);
        AutoWork();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;
        // Unlike CallerAffix, there is no bind check on the candidates: the first unblocked mask
        // grid is clicked, and an empty list leaves nothing done.
        if (maskGrid != null
            && maskGrid.bindObject != null
            && maskGrid.bindType == MaskGridBindType.eMonster)
        {
            List<MaskGrid> maskGrids = GridWork.GetAllUnblockMaskGrids();
            foreach (MaskGrid grid in maskGrids)
            {
                //创造怪物的表象
                grid.OnLeftClickWithMask(true);
                break;
            }
        }
        UnInit();

        Debug.Log("Explorer trigger!");
        return true;
    }
}

/// <summary>
/// 强悍 ：适用于自身
/// </summary>
public class ExtraStrongAffix : AttributeAffixBase
{
    public ExtraStrongAffix(bool autoRefresh = false)
    {
        this.isAutoRefresh = autoRefresh;
    }

    /// <summary>
    /// The val argument is ignored. The target always receives hpRate 3 and atkRate 2 through
    /// AddAttribute.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attr = new BaseAttribute();
            attr.extAttr.hpRate = 3f;
            attr.extAttr.atkRate = 2f;
            target.AddAttribute(attr, isAutoRefresh);
            Debug.Log("ExtraStrongAffix trigger!");
        }
    }
}

/// <summary>
/// 先下手为强
/// </summary>
public class FirstStrikeAffix : AttributeAffixBase
{
    public FirstStrikeAffix()
    {
    }

    /// <summary>
    /// The val argument is ignored; the target's action order is set to eFirst.
    /// </summary>
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            target.actionSeq = ActionSquence.eFirst;
            Debug.Log("FirstStrikeAffix trigger!");
        }
    }
}

/// <summary>
/// 全怪盾牌
/// </summary>
public class GuardAllMonsterAffix : EventAffixBase
{
    /// <summary>
    /// 引用计数器：当场景内，有一个该词条存在时候就会+1。
    /// 与Suspend()和Resume()的处理逻辑不同，因为SuspendAffix影响的是角色自身，而该词条影响的是全部
    /// </summary>
    public static int refCount = 0;
    /// <summary>
    /// 怪物数组：单一全局唯一
    /// </summary>
    protected static List<Monster> monsterList = new List<Monster>();

    public GuardAllMonsterAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    /// <summary>
    /// Rescans so each living monster that is not yet listed receives one eBlockOnce and the shield
    /// effect.
    /// </summary>
    public override bool AutoWork()
    {
        if (!base.AutoWork())
            return false;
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
        ++refCount;
        isUsed = true;
    }

    /// <summary>
    /// Same last-instance rule as the armor aura, except the revert only clears eBlockOnce on the
    /// listed monsters.
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();

        HelpBehavior.SetMonsterDomainEffect((Monster)owner, false);
        monsterList.Remove((Monster)owner);
        --refCount;
        if (refCount <= 0)
        {
            for (int i = 0; i < monsterList.Count; ++i)
            {
                Monster monster = monsterList[i];
                if (monster != null)
                {

                    monster.ResetBehaviorState(ActorBuffState.eBlockOnce);
                }
            }
            Reset();
        }
        isUsed = false;
    }

    /// <summary>
    /// A monster gets the shield effect only on the scan that first lists it, so repeated AutoWork
    /// calls do not replay it.
    /// </summary>
    protected void CheckMonsters()
    {
        List<Monster> monsterList1 = GameData.GetAllMonsters();
        for (int i = 0; i < monsterList1.Count; ++i)
        {
            Monster monster = monsterList1[i];
            if (monster != null && monster.state != ActorState.eDied && monsterList.IndexOf(monster) == -1)
            {
                monster.SetBehaviorState(ActorBuffState.eBlockOnce);
                monsterList.Add(monster);
                SkillFxManager.PlayMonsterShield(monster);
            }
        }
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }

    /// <summary>
    ///  清除静态字段
    /// </summary>
    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}

/// <summary>
/// 恐惧凝视
/// </summary>
public class HitRateDecAffix : DiedAffixBase
{
    public HitRateDecAffix()
    {
    }

    /// <summary>
    /// 引用计数
    /// </summary>
    public static int refCount = 0;

    /// <summary>
    /// Hit-rate change applied to the hero, computed once by the first instance and kept for
    /// reverting.
    /// </summary>
    public static float val;

    /// <summary>
    /// isClearByLevel is set before base.SetOwner runs. Only the first instance computes and
    /// applies the change; later ones only add to refCount. For example, affectVal 0.1 and hero.hit
    /// 80 give val 8, and later instances with a different affectVal do not change it.
    /// </summary>
    public override void SetOwner(Actor actor)
    {
        isClearByLevel = true;
        if(refCount == 0)
        {
            Hero hero = Hero.GetInstance();
            val = affectVal * hero.hit;
            SetEffect(val);//不能使用gameData.base setter 形式的增益其实，因为readonly，所以要用比例
        }
        refCount++;
        base.SetOwner(actor);
    }

    /// <summary>
    /// Does not call the base AutoWork. A call made while the owner is dead decrements the shared
    /// count, and once the count reaches zero this instance uninitialises, which reverts the hero's
    /// hit rate.
    /// </summary>
    public override bool AutoWork()
    {
        if (owner.state == ActorState.eDied)
            refCount--;
        //mark:不能够再这里写补偿机制，这里有可能包含未置为UNInit的引用，已经是在monsterBase中写了
        if (refCount <= 0)
        {
            UnInit();
        }
        return true;
    }

    /// <summary>
    /// Also releases one reference and uninitialises when none remain.
    /// </summary>
    public override void RemoveTarget()
    {
        refCount--;
        if (refCount <= 0)
        {
            UnInit();
        }
    }

    protected override void UnInit()
    {
        base.UnInit();
        Reset();
    }

    /// <summary>
    /// The rate goes to the hero through SetExtAttr as hitRate.
    /// </summary>
    protected static void SetEffect(float rate)
    {
        Hero hero = Hero.GetInstance();
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.hitRate = rate;
        hero.SetExtAttr(attr);
    }

    /// <summary>
    ///  清除静态字段
    /// </summary>
    public static void Reset()
    {
        // The val check makes the revert happen only once: after the first Reset, val is 0 and
        // further calls change nothing on the hero.
        if (val != 0)
        {
            SetEffect(-1f * val);
        }
        refCount = 0;
        val = 0;
    }

    /// <summary>
    /// 更新怪物的引用技数
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        //设置命中率变化
        if (refCount > 0)
        {
            SetEffect(val);
        }
        else //还原之前的变化效果
        {
            SetEffect(-1f * val);
        }
    }
}

/// <summary>
/// 回复锁
/// </summary>
public class HpRestoreLockAffix : EventAffixBase
{
    /// <summary>
    /// 计数器：当场景内，有一个HpRestoreLock存在时候就会+1。
    /// 与Suspend()和Resume()的处理逻辑不同，因为SuspendAffix影响的是角色自身，而HpRestoreLock影响的是全部
    /// </summary>
    public static int refCount = 0;

    public HpRestoreLockAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        Resume();
    }

    /// <summary>
    /// Each resumed instance adds a reference and locks hero hp restoration.
    /// </summary>
    public override void Resume()
    {
        base.Resume();

        ++refCount;
        SetEffect(false);
        isUsed = true;
    }

    /// <summary>
    /// The lock is lifted only when the last reference is released.
    /// </summary>
    public override void Suspend()
    {
        base.Suspend();

        --refCount;
        if (refCount <= 0)
            SetEffect(true);
        isUsed = false;
    }

    /// <summary>
    /// The base teardown runs first, then Suspend releases this instance's reference.
    /// </summary>
    protected override void UnInit()
    {
        base.UnInit();
        Suspend();
    }

    /// <summary>
    /// A false argument sets eHpCanNotBeRestored on the hero and true clears it. Nothing happens
    /// when there is no hero instance.
    /// </summary>
    protected static void SetEffect(bool isEnable)
    {
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            if (!isEnable)
                hero.SetBehaviorState(ActorBehaviorState.eHpCanNotBeRestored);
            else
                hero.ResetBehaviorState(ActorBehaviorState.eHpCanNotBeRestored);
        }
    }

    /// <summary>
    /// 更新怪物的引用技数
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;

        if (refCount > 0)
            SetEffect(false);
        else
            SetEffect(true);
    }
}
