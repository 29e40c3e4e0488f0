/*
 * Models one combat unit on the grid. It holds layered attributes, armor, HP and MP, lists of
 * behaviour, buff and debuff states, and lists of affixes that run at set points of a round or a
 * fight. An attack starts in AttackTarget, which runs the attacker's pre-attack affixes and calls
 * the target's BeAttacked. BeAttacked picks the weapon swings and sends each through
 * BeAttackedByWeapon, which settles immunity, block, hit and dodge before handing off to
 * TakeMagicHit or TakePhysicalHit. Damage comes from CalcDamage, armor absorbs physical hits, and
 * HP falls through DecreaseHpWithLimit while floating numbers queue for a coroutine. UpdateAttr
 * rebuilds attributes and carries HP and MP changes into the live values, and Update detects death
 * once per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Subclasses customise behaviour through the virtual hooks, such as incoming-damage changes, icon
/// paths, attack mode per slot and round-end coroutines. The base versions of most of these hooks
/// do nothing or pass their value through unchanged. Some methods test the runtime type against
/// Hero or Monster.
/// </summary>
public class Actor : GridBase
{
	public int        id         ;
	public string     actorName  ;
	public string     actorDetail;
	public string     actorClass ;
	
    /// <summary>
    /// Summed equipment attributes. Only its maxDEF is read here, as the base of armor in InitArmor
    /// and CalcArmorAttr; it is exposed through auy and TotalAttr.
    /// </summary>
    protected EquipAttribute totalAttr = new  EquipAttribute  ();
    protected BaseAttribute  ex = new  BaseAttribute   ();
    /// <summary>
    /// Running sum of added attributes: AddAttribute adds into it and ProcessRemoveAttr subtracts
    /// from it. UpdateAttr adds it on top of a fresh clone of baseAttr every time fullAttr is
    /// rebuilt.
    /// </summary>
    protected BaseAttribute  enhanceAttr = new  BaseAttribute   ();
    /// <summary>
    /// Running sum fed by SetExtAttr and never folded into fullAttr. CalcDamage subtracts its
    /// atkRate when buffAdd is true, and its resistRate lowers the net resist of any target this
    /// actor hits with TakeMagicHit.
    /// </summary>
    protected BaseAttribute  effectAttr = new  BaseAttribute   ();

											//等级
	public int     	           level;
	/// <summary>
	/// Within this class only UpdateDiedState moves this from alive to died, and only SetActorState
	/// and Revive can set it back to alive.
	/// </summary>
	public ActorState		   state             = ActorState.eAlive;          //状态：死亡、存活
    public List<SkillReleaseState> 
							   skillReleaseStateList	                         = new List<SkillReleaseState>();
	/// <summary>
	/// Indexed by EquipSlot cast to int. BeAttacked reads an attacker's weapons only when this list
	/// holds exactly 12 entries, and CalcDamage treats an empty list as bare hands.
	/// </summary>
	public ArrayList           equipList         = new ArrayList   ();         //固有装备与额外装备的集合
	public ArrayList           skillList         = new ArrayList   ();         //固有技能与额外技能的集合

    /// <summary>
    /// Must be assigned before Awake, because UpdateAttr deep-clones it. DecreaseMaxHpRate and
    /// DecreaseMaxHpPercent change it directly, and those changes take effect at the next
    /// UpdateAttr.
    /// </summary>
    public    ActorAttribute   baseAttr                                        =     null;   //固有基础属性

    /// <summary>
    /// Rebuilt from fullAttr by every UpdateAttr call, with hp and magic kept as live values.
    /// CalcDamage and CalcArmorAttr also write damage, isCritical and armor into it.
    /// </summary>
    protected ActorAttribute   curAttr               = null;   //附加加成后的属性
    /// <summary>
    /// Clone of baseAttr plus enhanceAttr. Its GetFullHp and GetFullMp are the caps every HP and MP
    /// restore is measured against.
    /// </summary>
    protected ActorAttribute   fullAttr               = null;   //附加的加成属性
	
	public    AttackRange      rangeMode;	//攻击的范围 单体 群体

	public	  AttackMode	   attackMode;	//当前的攻击方式

	public	  MagicType		   magicType;        //魔法的属性：虚空、惧光以及幽暗火焰

	public	  ActionSquence    actionSeq;   	//角色的方阵 前排 后排 全体

	/// <summary>
	/// Holds a single saved copy for SetMagicDmgAndType. A second call before ResetMagicDmgAndType
	/// overwrites the saved values with the first temporary mode and type.
	/// </summary>
	public	  AttackMode	   attackModeR;	//当前的攻击方式

	public	  MagicType		   magicTypeR;        //魔法的属性：虚空、惧光以及幽暗火焰

	/// <summary>
	/// When true, the next swing is settled as a magic hit whatever attackMode is, and
	/// TakeDamageByAttackMode clears it again. The immunity checks in BeAttackedByWeapon treat an
	/// enchanted swing as magic.
	/// </summary>
	public    bool             isEnchanting     =     false;       //是否正在附魔
	/// <summary>
	/// Set true by each Take*Hit method as soon as a hit is processed. It is reset at the start of
	/// BeAttacked and by the attacker's ClearBeAttackActor.
	/// </summary>
	public    bool             isBeHited        =     false;       //是否被攻击到
    public    bool             isCrushBlockGrid =     false;       //是否破坏障碍格

    public    MagicType        enchantingType;				        //出现的附魔属性(只在战斗流程中有效)

	public    BeAttackStatusType beAttackState;			//被攻击后的状态

	/// <summary>
	/// Records which block buff stopped the latest swing. BeAttackedByWeapon resets it to eUnknow
	/// before each block check; it stays eUnknow when the block came from the blkRate roll.
	/// </summary>
	public    ActorBuffState     blockType;

    /// <summary>
    /// attackActor is the last actor that called BeAttacked on this one, and beAttackActor is the
    /// last target of AttackTarget. attackActorCount is only decremented in this class, at each end
    /// of a be-attacked round, and never drops below zero.
    /// </summary>
    public    Actor              attackActor     =     null;
    public    int                attackActorCount =     0;
    public    Actor              beAttackActor   =     null;
	
	protected bool               canUpdateByOwn;						//能否更新自身的循环
    //能否移除
    public    bool               isExistForever       =     false;

    public    bool               isInit                 =     false;

    public    bool               isAppeared             =     false;

    public    bool               isFirstAppeard         =     false;

    /// <summary>
    /// Snapshot of fullAttr after the previous UpdateAttr. The difference between the new fullAttr
    /// and this snapshot is what moves current HP and MP.
    /// </summary>
    protected BaseAttribute      prevAttr = new BaseAttribute();

    //当前一大轮的攻击次数
    protected int                curActorAtkCounts      =     0;					//当前的攻击次数

    protected int                reservedArmor;
    /// <summary>
    /// lastArmor keeps curArmor as it was just before the latest armor change. RestoreArmor caps
    /// curArmor at maxArmor and DecreaseArmor floors it at 0.
    /// </summary>
    protected int                lastArmor;
    public    int                curArmor;
    public    int                maxArmor;
    /// <summary>
    /// dmg and atkDmg are zeroed at the start of AttackTarget and read through GetDmg and
    /// GetAtkDmg. takenDmg is zeroed in BeAttacked and grows over the swings of one attack, and the
    /// attacker's dealtDmg mirrors that running total.
    /// </summary>
    protected int                dmg;
    protected int                atkDmg;
    protected int                dealtDmg;
    protected int                takenDmg;
    protected bool               reservedFlag;
	
	public     bool               isRoundEnd             =     true;						    //能否更新自身的循环(修改这个代表该对象一轮攻击的结束)
    /// <summary>
    /// AttackTarget clears isAtkRoundEnd for counted attacks and EndAtkRound sets it back.
    /// isBeAtkRoundEnd is cleared on the target by AttackTarget and set again by a block, an
    /// immunity, a dodge or the end of a hit.
    /// </summary>
    public     bool               isAtkRoundEnd          =     true;                           //进攻者是否已结束所有攻击
    public     bool               isBeAtkRoundEnd        =     true;                           //被攻击者是否结束本轮所有被攻击动作

    /// <summary>
    /// Each state appears at most once in actorBehaviorState, blockList and debuffList, because
    /// every add method checks for the state first.
    /// </summary>
    protected  List<ActorBehaviorState> actorBehaviorState                       =     new List<ActorBehaviorState>();

    protected  ArrayList          blockList               =     new ArrayList                ();//当前的控制状态

    protected  ArrayList          debuffList              =     new ArrayList                ();//当前的Debuff状态

    /// <summary>
    /// Holds AutoWorkBase entries, skills among them. DoAutoWork runs them each round, last entry
    /// first, and ActiveSkillCount counts the active skills in it.
    /// </summary>
    public     ArrayList          autoworkList            =     new ArrayList                ();//暂存自动工作效果

    public     List  <AffixSkillBase>     attrAffixList     =     new List<AffixSkillBase>     ();//装备的自动工作效果集合

    public     List  <AffixSkillBase>     roundAffixList           =     new List<AffixSkillBase>     ();//回合前自动工作效果集合

    public     List  <AffixSkillBase>     gridTurnOverAffixList    =     new List<AffixSkillBase>     ();//翻到格子过后自动工作效果集合

    public     List  <AffixSkillBase>     gridRoundAffixList       =     new List<AffixSkillBase>     ();//回合后自动工作效果集合

    public     List  <AffixSkillBase>     combatBeforeAtkAffixList =     new List<AffixSkillBase>     ();//战斗前自动工作效果集合

    public     List  <AffixSkillBase>     combatAtkAffixList       =     new List<AffixSkillBase>     ();//攻击自动工作效果集合

    public     List  <AffixSkillBase>     combatBeforeBeAtkAffixList   =     new List<AffixSkillBase> ();//战斗前自动工作效果集合

    public     List  <AffixSkillBase>     combatBeAtkAffixList     =     new List<AffixSkillBase>     ();//攻击自动工作效果集合

    public     List  <AffixSkillBase>     diedAffixList            =     new List<AffixSkillBase>     ();//死亡后自动工作效果集合

    public     List  <AffixSkillBase>     equipReplaceAffixList    =     new List<AffixSkillBase>     ();

    /// <summary>
    /// Floating numbers waiting to be shown. ShowInfoQueue drains it, and OnDisappear throws its
    /// contents away.
    /// </summary>
    protected  Queue<InfoShowObject>      infoQueue               = new Queue<InfoShowObject>      ();

    public     bool               isPetrochemicalCanReset = true;

    /// <summary>
    /// Debuff icons in the order they were last shown. Only the last entry's object is kept active,
    /// so the newest icon is the one on screen.
    /// </summary>
    private List<MonsterDebufferObject>        monsterDebuffList         = new List<MonsterDebufferObject>();	

    /// <summary>
    /// Backs hp. Writes go straight into curAttr with no clamping and no death check.
    /// </summary>
    public int auh
    {
        get
        {
            return curAttr.hp;
        }
        set
        {
            curAttr.hp = value;
        }
    }

    /// <summary>
    /// Current HP over full HP as a float; for example, 30 of 120 gives 0.25. A full HP of 0 yields
    /// infinity or NaN rather than an exception.
    /// </summary>
    public float aui
    {
        get 
        {
            return curAttr.hp * 1.0f / fullAttr.GetFullHp();
        }
    }

    public int auj
    {
        get { return fullAttr.GetFullHp(); }
    }
    /// <summary>
    /// Full HP minus current HP. TakeMagicHit uses it as the damage of an undead attacker.
    /// </summary>
    public int missingHp
    {
        get { return attrHpMax -  hp; }
    }

    public int aul
    {
        get
        {
            return curAttr.strength;
        }
    }

    public float attrMpPercent
    {
        get { return curAttr.magic * 1.0f / fullAttr.GetFullMp(); }
    }

    public int aun
    {
        get { return curAttr.magic; }
    }
    public int auo
    {
        get { return fullAttr.GetFullMp(); }
    }
    public int aup
    {
        get { return curAttr.dex; }
    }

    public int auq
    {
        get
        {
            return curAttr.intelligence;
        }
    }

    /// <summary>
    /// Main-hand hit chance; the off hand uses helpHandHit instead. IsAttackHit subtracts the
    /// defender's dodgeRate from whichever value is passed in.
    /// </summary>
    public float aur
    {
        get
        {
            return curAttr.extAttr.hitRate;
        }
    }

    public float helpHandHit
    {
        get { return curAttr.extAttr.helpHandHitRate; }
    }

    public float dodge
    {
        get
        {
            return curAttr.extAttr.dodgeRate;
        }
    }

    /// <summary>
    /// auu and auv expose dealtDmg and takenDmg with setters. LastAttackDmg and LastHurtDmg are
    /// read-only views of the same two fields.
    /// </summary>
    public int auu
    {
        get
        {
            return dealtDmg;
        }
        set
        {
            dealtDmg = value;
        }
    }

    public int auv
    {
        get
        {
            return takenDmg;
        }
        set
        {
            takenDmg = value;
        }
    }
    public ActorAttribute auw
    {
        get { return curAttr; }
    }

    public ActorAttribute FullAttr
    {
        get { return fullAttr; }
    }

    public EquipAttribute auy
    {
        get { return totalAttr; }
    }

    public BaseAttribute auz
    {
        get { return enhanceAttr; }
    }
    public int ava
    {
        get
        {
            return lastArmor;
        }
        set
        {
            lastArmor = value;
        }
    }
    public int avb
    {
        get
        {
            return curArmor;
        }
        set
        {
            curArmor = value;
        }
    }
    public int avc
    {
        get
        {
            return maxArmor;
        }
    }
    /// <summary>
    /// Lowers the cap and pulls curArmor down to it when curArmor is now higher. A negative amount
    /// raises the cap without raising curArmor, and lastArmor is left untouched.
    /// </summary>
    public void DecreaseMaxArmor(int amount)
    {
        maxArmor -= amount;
        if (maxArmor < curArmor)
        {
            curArmor = maxArmor;
        }
    }

    /// <summary>
    /// Saves the current mode and type so that ResetMagicDmgAndType can restore them after a
    /// temporary switch.
    /// </summary>
    public void gl(AttackMode mode, MagicType type)
    {
        attackModeR = attackMode;
        magicTypeR = magicType;

        attackMode = mode;
        magicType = type;
    }

    /// <summary>
    /// Restores the mode and type saved by the two-argument overload. Without an earlier save, it
    /// restores whatever attackModeR and magicTypeR currently hold.
    /// </summary>
    public void gl()
    {
        attackMode = attackModeR;
        magicType = magicTypeR;
    }

    /// <summary>
    /// Postfix increment, so the count before the change is returned: 2 becomes 3 and the call
    /// returns 2.
    /// </summary>
    public virtual int IncreaseAtkCount()
    {
        return curActorAtkCounts++;
    }

    /// <summary>
    /// Never goes below zero, and returns the count after the change.
    /// </summary>
    public virtual int DecreaseAtkCount()
    {
        if (curActorAtkCounts > 0)
        {
            curActorAtkCounts--;
        }

        return curActorAtkCounts;
    }

	public int GetDmg ()
	{
        return dmg;
	}

	public int GetAtkDmg ()
	{
        return atkDmg;
	}
	
	/// <summary>
	/// Uses exact equality, so HP pushed above full (possible through RestoreHp with allowOverHp
	/// false) does not count as full.
	/// </summary>
	public bool IsHpFull ()
	{
		return curAttr.hp == fullAttr.GetFullHp();
	}
	public bool IsMpFull ()
	{
		return curAttr.magic == fullAttr.GetFullMp();
	}

	public bool IsCritical ()
	{
        return curAttr.isCritical;
	}
	
	/// <summary>
	/// Writes state directly and bypasses UpdateDiedState, so it can also revive an actor. Setting
	/// died here still makes the next Update run CheckDeath's death steps and OnDied if the
	/// previous frame was alive.
	/// </summary>
	public virtual void SetActorState (ActorState newState, bool canUpdate)
	{
		state      = newState;
        canUpdateByOwn = canUpdate;
	}
	
	/// <summary>
	/// An actor counts as alive only while HP is above zero; exactly 0 counts as dead.
	/// </summary>
	public bool gq ()
	{
        return curAttr.hp > 0;
	}

    /// <summary>
    /// The presence check goes through HasBehaviorState, so a second add of the same state is
    /// ignored.
    /// </summary>
    public void gl (ActorBehaviorState state)
    {
        if (!HasBehaviorState (state)) 
        {
            actorBehaviorState.Add (state);
        }
    }

    /// <summary>
    /// List.Remove drops the one stored entry, and does nothing when the state is absent.
    /// </summary>
    public void gn (ActorBehaviorState state)
    {
        actorBehaviorState.Remove (state);
    }

    public bool avt (ActorBehaviorState state)
    {
        return !(actorBehaviorState.IndexOf (state) == -1);	
    }

    /// <summary>
    /// Buff states are stored in blockList, and a buff already present is not added again.
    /// </summary>
    public void gl (ActorBuffState state)
    {
        if (!HasBehaviorState (state)) 
        {
            blockList.Add (state);
        }
    }

    public void gn (ActorBuffState state)
    {
        blockList.Remove (state);
    }

    public bool avu (ActorBuffState state)
    {
        return !(blockList.IndexOf (state) == -1);	
    }
    /// <summary>
    /// A debuff is added only once. When isShowIcon is true its icon is shown. Petrification
    /// notifies the round affixes. It assumes this actor is a Monster, since the cast result is
    /// used without a null check.
    /// </summary>
    public void gl(ActorDebuffState state, bool isShowIcon = true)
    {
        if (!HasBehaviorState(state))
        {
            debuffList.Add(state);
            if (isShowIcon)
            {
                SetStateWith(true, state);
            }
            if (state == ActorDebuffState.ePetrochemical)
            {
                Monster m = this as Monster;
                for (int i = 0; i < m.roundAffixList.Count; ++i)
                {
                    m.roundAffixList[i].OnPetrochemicalDebuffSet();
                }
            }
        }
    }

    /// <summary>
    /// This one-argument overload removes a debuff. ResetBehaviorState(ActorDebuffState) lands here
    /// because C# prefers the exact-arity overload over the one with an optional parameter. The
    /// icon is hidden even when the debuff was not held.
    /// </summary>
    public void gl(ActorDebuffState state)
    {
        debuffList.Remove(state);
        SetStateWith(false, state);
    }

    /// <summary>
    /// Destroys the game object of each icon entry through NGUITools.
    /// </summary>
    public virtual void ClearDebuffIcons()
    {
        for (int i = 0; i < monsterDebuffList.Count; i++)
        {
            NGUITools.Destroy(monsterDebuffList[i].gameObject);
        }
    }

    /// <summary>
    /// The base version returns an empty path. Subclasses supply the prefab path and may set
    /// offset, which gn adds to the new icon's local position.
    /// </summary>
    public virtual string GetDebuffIconPath(ActorDebuffState type, ref Vector3 offset)
    {
        return string.Empty;
    }

    /// <summary>
    /// gn calls this after creating an icon, after hiding one, and when a hide finds no icon. It is
    /// not called when an existing icon is shown again.
    /// </summary>
    public virtual void OnDebuffIconChanged (bool isShow, ActorDebuffState debuffState)
    {
    }

    /// <summary>
    /// Treats the icon list as a stack. Showing an existing icon moves it to the end and makes it
    /// the only active one; hiding destroys it and reactivates the new last entry. Showing a new
    /// debuff loads its prefab from Resources, parents it under this transform at scale one,
    /// deactivates the others and appends it. A failed load adds nothing and skips the hook.
    /// </summary>
    public void gn(bool isShow, ActorDebuffState state)
    {
        MonsterDebufferObject obj = null;
        for (int i = 0; i < monsterDebuffList.Count; ++i)
        {
            if (monsterDebuffList[i].type == state)
            {
                obj = monsterDebuffList[i];
                break;
            }
        }
        if (obj != null)
        {
            if (isShow)
            {
                monsterDebuffList.Remove(obj);
                for (int i = 0; i < monsterDebuffList.Count; ++i)
                {
                    monsterDebuffList[i].gameObject.SetActive(false);
                }

                obj.gameObject.SetActive(true);
                monsterDebuffList.Add(obj);
            }
            else 
            {
                monsterDebuffList.Remove(obj);
                NGUITools.Destroy(obj.gameObject);
                if (monsterDebuffList.Count > 0)
                {
                    MonsterDebufferObject checkObj = monsterDebuffList[monsterDebuffList.Count - 1];
                    checkObj.gameObject.SetActive(true);
                }
                OnDebuffIconChanged(isShow, state);
            }
        }
        else 
        {
            if (isShow)
            {
                Vector3 offset = Vector3.zero;
                string path = GetDebuffIconPath(state, ref offset);
                GameObject gameObj = Resources.Load(path) as GameObject;
                if (gameObj != null)
                {
                    GameObject obj1 = (GameObject)GameObject.Instantiate(gameObj);
                    obj1.transform.parent = transform;
                    obj1.transform.localPosition = Vector3.zero + offset;
                    obj1.transform.localScale = Vector3.one;
                    OnDebuffIconChanged(isShow, state);

                    MonsterDebufferObject debufferObj = new MonsterDebufferObject();
                    debufferObj.type = state;
                    debufferObj.gameObject = obj1;
                    for (int i = 0; i < monsterDebuffList.Count; ++i)
                    {
                        monsterDebuffList[i].gameObject.SetActive(false);
                    }
                    monsterDebuffList.Add(debufferObj);
                }
            }
            else
            {
                OnDebuffIconChanged(isShow, state);
            }
        }
    }

    public bool avv(ActorDebuffState state)
    {
        return !(debuffList.IndexOf(state) == -1);

    }

    /// <summary>
    /// Only moves the actor from alive to died; it never revives it.
    /// </summary>
    public virtual void UpdateDiedState ()
    {
        if (state != ActorState.eDied && !CheckAlive())
        {
            state = ActorState.eDied;
        }
    }

    /// <summary>
    /// Equipment is put on first. Attributes are then built with init true, so curAttr starts as a
    /// fresh clone of fullAttr.
    /// </summary>
    protected override void Awake()
    {
        PutOnAllEquips();

        UpdateAttr(true, true, true);
    }
	
	/// <summary>
	/// Armor is set after base.Start, from the equipment totals and the fullAttr that Awake has
	/// already built.
	/// </summary>
	protected override void Start()
	{
        base.Start ();
        InitArmor();
    }

    /// <summary>
    /// Order matters here. CheckDeath compares against lastState from the previous frame, OnDied
    /// fires only on the alive-to-died frame, and lastState is written last so the next frame sees
    /// this one. OnAppear runs on every frame until it sets isAppeared.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        CheckDeath();
        if (lastState == ActorState.eAlive && state == ActorState.eDied)
        {
            OnDied();
        }
        if (!isAppeared)
        {
            OnAppear();
        }
        lastState = state;
    }

    /// <summary>
    /// Lifts the two locks under which RestoreHp and RestoreMp send their value flying toward a
    /// monster instead of restoring it.
    /// </summary>
    public virtual void ResetRestoreLocks()
    {
        ResetBehaviorState(ActorBehaviorState.eHpCanNotBeRestored);
        ResetBehaviorState(ActorBehaviorState.eMpCanNotBeRestored);
    }
    /// <summary>
    /// Value of state at the end of the previous Update. CheckDeath and Update compare against it
    /// so their death steps run once per death.
    /// </summary>
    ActorState lastState = ActorState.eAlive;
    /// <summary>
    /// Runs the died affixes and starts the display coroutine once, on the frame the actor dies.
    /// The actor is removed from GameData unless isExistForever.
    /// </summary>
    public virtual void CheckDeath()
	{            
        UpdateDiedState ();

        if (state == ActorState.eDied)
        {
            if (lastState != ActorState.eDied)
            {
                RunDiedAffixes();
            }
            // Set on every frame while dead, so any wait on isRoundEnd for this actor finishes.
            isRoundEnd = true;
        }

        if (state == ActorState.eDied)
        {
            if (!isExistForever)
            {
                // The removal repeats on each frame while dead, and is skipped for actors marked
                // isExistForever.
                GameData.RemoveFromAutoList(this);
            }
            if (lastState != ActorState.eDied)
            {
                // Started on the death frame with isShowAll, so queued numbers are flushed in bulk
                // instead of one every 0.2 s.
                StartCoroutine(ShowInfoQueue(true));
            }
        }
    }

    /// <summary>
    /// Runs only the first died affix marked isRebirth, then stops. If none is marked, the whole
    /// list runs.
    /// </summary>
    public void RunDiedAffixes()
    {
        for (int i = 0; i < diedAffixList.Count; ++i)
        {
            DiedAffixBase affix = (DiedAffixBase)diedAffixList[i];
            if (affix != null && affix.isRebirth)
            {
                affix.AutoWork();
                return;
            }
        }
        this.RunAffixList(diedAffixList);
    }

	/// <summary>
	/// Example: maxDEF 8 plus an armor of 2 is 10, and an armorRate of 0.25 gives ceil(12.5) = 13
	/// for maxArmor, curArmor and lastArmor.
	/// </summary>
	public virtual void InitArmor ()
	{
        int val = totalAttr.maxDEF + fullAttr.extAttr.armor;
        float valr = fullAttr.extAttr.armorRate;
        maxArmor = Mathf.CeilToInt(val * (1.0f + valr));
        lastArmor = curArmor = maxArmor;
	}	
	
	//未增加装备属性刷新
    public virtual void UpdateAttr(bool init, bool needAddEnhance, bool autoClear = false)
    {
        // fullAttr is rebuilt from a clone of baseAttr on every call. With needAddEnhance, the
        // virtual AddEnhanceAttr adds enhanceAttr; otherwise enhanceAttr is added directly, which
        // skips any subclass override.
        fullAttr = (ActorAttribute)baseAttr.DeepClone();
        if (needAddEnhance)
        {
            AddEnhanceAttr();
        }
        else
        {
            fullAttr.AddVal(enhanceAttr, true);
        }

        // With init, HP and MP reset to the fresh values from GenerateFinal and a new snapshot is
        // taken. autoClear is not read in this method.
        if (init)
        {
            curAttr = (ActorAttribute)fullAttr.DeepClone();
            curAttr.GenerateFinal();
            prevAttr = (ActorAttribute)fullAttr.DeepClone();
        }
        else
        {
            // Without init, current HP and MP are kept and then moved by the change since the last
            // snapshot.
            int preHp = curAttr.hp;
            int preMp = curAttr.magic;

            BaseAttribute addAttr = (BaseAttribute)fullAttr.DeepClone();
            addAttr.SubVal(prevAttr, false);
            curAttr = (ActorAttribute)fullAttr.DeepClone();
            curAttr.GenerateFinal();

            // The rate part of the change applies to the new total when HP grew and to the old
            // total when it shrank. Example: old 100, new 120 and a rate change of 0.1 give
            // 0.1*120+20 = 32 added.
            int addHpVal = prevAttr.hp + addAttr.hp;
            if (addAttr.hp < 0)
            {
                addHpVal = prevAttr.hp;
            }
            float addHp = addAttr.extAttr.hpRate * addHpVal + addAttr.hp;
            // The sign is taken off before CeilToInt and put back afterwards, so the result rounds
            // away from zero: a loss of 7.2 becomes 8.
            int flagHp = 1;
            if (addHp < 0)
            {
                flagHp = -1;
            }
            addHp = Mathf.Abs(addHp);
            curAttr.hp = preHp + flagHp * Mathf.CeilToInt(addHp);
            // HP ends between 1 and full HP, so lowering max HP here never kills the actor. MP
            // ends between 0 and full MP.
            CommonUtils.ClampMax(ref curAttr.hp, fullAttr.GetFullHp());
            CommonUtils.ClampMin(ref curAttr.hp, 1);
            int addMpVal = prevAttr.magic + addAttr.magic;
            if (addAttr.magic < 0)
            {
                addMpVal = prevAttr.magic;
            }
            float addMp = addAttr.extAttr.mpRate * addMpVal + addAttr.magic;
            int flagMp = 1;
            if (addMp < 0)
            {
                flagMp = -1;
            }
            addMp = Mathf.Abs(addMp);
            curAttr.magic = preMp + flagMp * Mathf.CeilToInt(addMp);
            CommonUtils.ClampMax(ref curAttr.magic, fullAttr.GetFullMp());
            CommonUtils.ClampMin(ref curAttr.magic, 0);
            // Snapshot for the next call. Without it, the same change would be applied again on
            // the next refresh.
            prevAttr = (BaseAttribute)fullAttr.DeepClone();
        }
    }

    /// <summary>
    /// Hook for subclasses that add enhancements differently. The base adds enhanceAttr to
    /// fullAttr.
    /// </summary>
    protected virtual void AddEnhanceAttr()
    {
        fullAttr.AddVal(enhanceAttr, true);
    }

    /// <summary>
    /// Finds the script component named Actor on obj. The as cast yields null when that component
    /// is missing or of another type.
    /// </summary>
    public static Actor gl(GameObject obj)
    {
        return ObjectBase.GetScriptComponent(obj, "Actor") as Actor;
    }

    /// <summary>
    /// 本角色攻击其他角色，不三思而后行
    /// </summary>
    public virtual bool AttackTarget(Actor target, bool isCounted = true)
    {
        if (target == null)
        {
            return false;
        }

        // Per-attack counters are cleared before any affix runs.
        dmg      = 0;
        atkDmg   = 0;
        dealtDmg = 0;

        Debug.Log(actorName + " attack " + target.actorName);

        //①如果本角色是活着攻击
        if (state == ActorState.eAlive)
        {
            //战斗前
            this.RunAffixListOnTarget(combatBeforeAtkAffixList, target);
            OnBeforeAttack();
            //保证所有攻击同一目标只触发一次攻击次数
            if (isCounted)
			{
				isAtkRoundEnd = false;
                // StartCoroutine runs EndAtkRound up to its first yield right away, so with the
                // base coroutine isAtkRoundEnd is true again before this call returns.
                StartCoroutine(EndAtkRound(true));
			}
			else
			{
				// An uncounted attack ends its round at once and fires OnAttackEnd straight away.
				isRoundEnd     = true;
				isAtkRoundEnd  = true;
                OnAttackEnd();
			}

            beAttackActor      =  target;

            
            // The target's be-attacked round stays open until one of its end paths sets the flag.
            // When the attacker holds eCanNotHurt, BeAttacked is skipped and the round is closed
            // at once.
            target.isBeAtkRoundEnd = false;
			
            //防止重复攻击一个目标(这点出现了这方面的bug)
            if (!HasBehaviorState(ActorBehaviorState.eCanNotHurt))
			{
                target.BeAttacked(this);   
			}
			else
			{
				target.isBeAtkRoundEnd = true;
			}

            // Attack affixes run after the hit whether or not BeAttacked was called.
            this.RunAffixListOnTarget(combatAtkAffixList, target);
            
            return true;
		}
        // A dead attacker does nothing yet still returns true; only a null target returns false.
        return true;
    }

    /// <summary>
    /// 角色受到攻击操作
    /// </summary>
    public virtual bool BeAttacked(Actor attacker)
    {
        if (attacker == null)
        {
            return false;
        }
        // takenDmg starts at zero so the swings of this one attack add up in it.
        attackActor = attacker;
        takenDmg = 0;
        isBeHited = false;           //修改这个代表该对象一轮受攻击的结束

        //战斗前
        this.RunAffixListOnTarget(combatBeforeBeAtkAffixList, attacker);
        OnBeforeBeAttacked();
        bool isRet = false;
        EquipAttribute w = null;
        EquipAttribute helpA = null;
        // Weapons are read only from a full 12-slot list. Otherwise both stay null and the unarmed
        // branch runs.
        if (attacker.equipList != null && attacker.equipList.Count == 12)
        {
            w = (EquipAttribute)attacker.equipList[(int)EquipSlot.eMainHand];
            helpA = (EquipAttribute)attacker.equipList[(int)EquipSlot.eHelpHand];
        }
        // eTh2OhCall sends a two-handed main weapon down the one-handed path below, where an
        // offensive off hand adds a second swing.
        if (w != null && w.weaponByHand == WeaponByHand.eTwoHanded && !HasBehaviorState(ActorBuffState.eTh2OhCall))
        {
            BeAttackedByWeapon(attacker, EquipSlot.eMainHand);             
            Debug.Log("Twohand attack");
        }
        else if (w != null && (w.weaponByHand == WeaponByHand.eOneHanded || HasBehaviorState(ActorBuffState.eTh2OhCall)))
        {
            //这个判断很严谨，判断副手不为空且为进攻类型
            if (helpA != null && helpA.type == EquipType.eOffensive)
            {
                // With two swings, the first passes false for isHelpHandAtk and the second keeps
                // the default of true.
                BeAttackedByWeapon(attacker, EquipSlot.eMainHand, false);
                BeAttackedByWeapon(attacker, EquipSlot.eHelpHand);
                Debug.Log("OneHand mainhand and helphand attack");
            }
            else
            {
                BeAttackedByWeapon(attacker, EquipSlot.eMainHand);
                Debug.Log("Onehand mainhand attack");
            }
        }
        else if (w == null && helpA != null && helpA.weaponByHand == WeaponByHand.eOneHanded && helpA.type == EquipType.eOffensive)
        {
            // With only an offensive one-handed off hand, a main-hand swing still runs first.
            // CalcDamage finds no weapon in that slot and uses bare damage.
            BeAttackedByWeapon(attacker, EquipSlot.eMainHand, false);
            BeAttackedByWeapon(attacker, EquipSlot.eHelpHand);
            Debug.Log("OneHand helphand attack");
        }
        else             //非武器攻击
        {
            BeAttackedByWeapon(attacker, EquipSlot.eUnknow);
            Debug.Log("None Weapon attack");
            // Only the unarmed path returns true; every weapon path returns false.
            isRet = true;
        }

        this.RunAffixListOnTarget(combatBeAtkAffixList, attacker);
        return isRet;

    }

    /// <summary>
    /// Closes this actor's be-attacked round at once and reports a block with 0 damage.
    /// </summary>
    protected void OnAttackBlocked(Actor attacker)												
	{
		isBeAtkRoundEnd  = true;
		
		beAttackState    = BeAttackStatusType.eBlock;				 
		ShowBeAttackStatus (BeAttackStatusType.eBlock, this, attacker, 0, 0, true, MagicType.eUnknow);		//角色攻击后的状态
	}

    protected void OnAttackImmune(Actor attacker)
    {
        isBeAtkRoundEnd = true;
        beAttackState = BeAttackStatusType.eImmune;
        ShowBeAttackStatus(BeAttackStatusType.eImmune, this, attacker, 0, 0, true, MagicType.eUnknow);		//角色攻击后的状态
    }
	
    /// <summary>
    /// Enchanting is used up by one swing, and the attacker's previous attack mode and magic type
    /// are then restored through ResetMagicDmgAndType().
    /// </summary>
    protected bool TakeDamageByAttackMode (Actor attacker, EquipSlot slot, bool isHelpHandAtk, bool isFirstAtk)
	{		
		bool ret = false;
		//角色附魔处理
		if (attacker.isEnchanting)
		{
			// The reset comes after the hit, so the hit is settled with the attacker's temporary
			// mode and type.
			ret = TakeMagicHit(attacker, 0, MagicType.eUnknow, slot, isHelpHandAtk, isFirstAtk);		
			attacker.isEnchanting = false;
			attacker.ResetMagicDmgAndType();
		}
		else if (attacker.attackMode == AttackMode.eMagicAttack)
		{
			ret = TakeMagicHit(attacker, 0, MagicType.eUnknow, slot, isHelpHandAtk, isFirstAtk);
		}
		else
		{
			ret = TakePhysicalHit(attacker, 0, slot, isHelpHandAtk, isFirstAtk);
		}
		return ret;
	}
	
    public virtual bool BeAttackedByWeapon(Actor attacker, EquipSlot equipSlot, bool isHelpHandAtk = true)
    {
        //如果攻击者已经死亡则返回
        if (attacker.state == ActorState.eDied)
        {
            return true;
        }

        // Lets the attacker's subclass choose its attack mode and type for this slot before the
        // immunity check reads attackMode.
        attacker.SetAttackModeBySlot(equipSlot);

        bool ret = false;

        // Physical immunity stops swings that are neither magic nor enchanted. Magical immunity
        // stops swings that are magic or enchanted.
        if ((HasBehaviorState(ActorBuffState.ePhysicalImmune) && attacker.attackMode != AttackMode.eMagicAttack && !attacker.isEnchanting) //防止法术附魔攻击
            || (HasBehaviorState(ActorBuffState.eMagicalImmune)
                && (attacker.attackMode == AttackMode.eMagicAttack || attacker.isEnchanting)))
        {
            OnAttackImmune(attacker);
            ret = true;
        }
        else
        {
            //状态值归位
            blockType = ActorBuffState.eUnknow;
            if (HasBehaviorState(ActorBuffState.eBlockAll))
            {
                blockType = ActorBuffState.eBlockAll;
                OnAttackBlocked(attacker);
                ret = true;
            }
            else if (HasBehaviorState(ActorBuffState.eBlockOnce))
            {
                ResetBehaviorState(ActorBuffState.eBlockOnce);
                blockType = ActorBuffState.eBlockOnce;
                OnAttackBlocked(attacker);
                ret = true;
            }
            else if (HasBehaviorState(ActorBehaviorState.eInActive))
            {
                isBeHited = true;
                ret = TakeDamageByAttackMode(attacker, equipSlot, false, true);
            }
            else
            {
                // Off-hand swings use the attacker's off-hand hit rate instead of the main-hand
                // one.
                float h = attacker.hit;
                if (equipSlot == EquipSlot.eHelpHand)
                {
                    h = attacker.helpHandHit;
                }
                // eDodgeCall on this actor forces a miss and is used up in the miss branch.
                // Otherwise eHitCall on the attacker forces a hit; it is checked first, so
                // IsAttackHit is not rolled.
                if (!HasBehaviorState(ActorBuffState.eDodgeCall) && (attacker.HasBehaviorState(ActorBuffState.eHitCall) || IsAttackHit(h, attacker.level, equipSlot)))
                {
                    // eHitCall is cleared on every landed swing, and the buff manager's eHitCall
                    // entry is set to 0.
                    attacker.ResetBehaviorState(ActorBuffState.eHitCall);
                    BuffManagerBase.GetInstance().setBuff(ActorBuffState.eHitCall, 0);
                    // A swing that hits can still be stopped by this actor's blkRate roll.
                    if (IsAttackBlocked())
                    {
                        OnAttackBlocked(attacker);
                        ret = true;
                    }
                    else
                    {
                        isBeHited = true;

                        //如果攻击者（我）有不死属性，则转换为法术伤害
                        if (attacker.HasBehaviorState(ActorBuffState.eUndead))
                        {
                            // An undead attacker's hit becomes a fire magic hit, and TakeMagicHit
                            // takes its damage from the attacker's missing HP.
                            ret = this.TakeMagicHit(attacker, 0, MagicType.eFire, equipSlot, isHelpHandAtk, true);

                        }
                        else
                        {
                            ret = TakeDamageByAttackMode(attacker, equipSlot, isHelpHandAtk, true);
                        }
                    }
                }
                else
                {
                    // The reset runs on every miss but only changes anything when eDodgeCall
                    // forced the miss.
                    ResetBehaviorState(ActorBuffState.eDodgeCall);
                    beAttackState = BeAttackStatusType.eDodge;
                    ShowBeAttackStatus(BeAttackStatusType.eDodge, this, attacker, 0, 0, true, MagicType.eUnknow);
                    StartCoroutine(EndBeAtkRoundByDodge());
                }
            }
        }

 
        return ret;
    }

    /// <summary>
    /// Hook applied to incoming damage before resist or armor. The base returns the value
    /// unchanged.
    /// </summary>
    public virtual int ModifyIncomingDamage(AttackMode mode, int bVal)
    {
        return bVal;
    }

    public virtual bool TakeMagicHit (Actor attacker, int damage, MagicType atkMagicType, EquipSlot equipSlot, bool isHelpHandAtk, bool isFirstAtk)
	{
        if (attacker == null)
        {
            return false;
        }

        //可认定角色已经受到攻击
        isBeHited = true;
        // Magical immunity returns before any damage or round end; isBeHited stays true.
        if (HasBehaviorState(ActorBuffState.eMagicalImmune))
        {
            return true;
        }
        // eCanNotBeHurted ends the round with no damage and hands off to OnHurtPrevented.
        if (HasBehaviorState(ActorBehaviorState.eCanNotBeHurted))
        {
            StartCoroutine(EndBeAtkRound (isHelpHandAtk));
            OnHurtPrevented (isHelpHandAtk, attacker);
            return true;
        }
        // The net resist is this actor's resist minus the attacker's effectAttr resist, and it is
        // applied once when reading the attacker's damage.
        float resBonueRate = curAttr.extAttr.resistRate - attacker.effectAttr.extAttr.resistRate;
        bool resApplied = damage <= 0;

        //不手动设置伤害值则读取攻击者的伤害值
        if (damage <= 0)
        {
            // An undead attacker deals damage equal to its own missing HP (missingHp) instead of its
            // weapon damage.
            if (attacker.HasBehaviorState(ActorBuffState.eUndead))
            {
                // Example: max HP 100 with 30 left gives 70 missing, and a net resist of 0.2 turns
                // that into 56 damage.
                damage = Mathf.CeilToInt(attacker.missingHp * (1.0f - resBonueRate));
            }
            else
            {
                // Example: a resist of 0.3 against an attacker effect resist of 0.1 nets 0.2, so
                // weapon damage of 50 becomes ceil(50*0.8) = 40.
                damage = Mathf.CeilToInt(attacker.GetDamage(equipSlot) * (1.0f - resBonueRate));
            }
        }

        // The resist factor is applied here after the subclass hook only when the damage was given
        // by the caller; damage read from the attacker above already has it.
        damage = Mathf.CeilToInt(ModifyIncomingDamage(AttackMode.eMagicAttack, damage) * (resApplied ? 1.0f : (1.0f - resBonueRate)));
        // takenDmg grows over the swings of one attack, and the attacker's dealtDmg is set to that
        // running total.
        takenDmg += damage;
        attacker.dealtDmg = takenDmg;

        // A type equal to 0 is replaced by the attacker's current magicType.
        if (0 == atkMagicType)
        {
            atkMagicType = attacker.magicType;
        }
        // eDmg2Hp turns the damage into healing and clears both damage totals. No red number or
        // status is shown for it, but RestoreHp queues a green one.
        if (!HasBehaviorState(ActorBuffState.eDmg2Hp))
        {
            DecreaseHP(damage);
            beAttackState = BeAttackStatusType.eMagicalHit;
            ShowBeAttackStatus(BeAttackStatusType.eMagicalHit, this, attacker, damage, 0, isFirstAtk, atkMagicType);		//角色攻击后的状态
        }
        else
        {
            RestoreHp(damage);
            takenDmg = 0;
            attacker.dealtDmg = 0;
        }

        StartCoroutine(EndBeAtkRound (isHelpHandAtk));
        return true;
	}

    /// <summary>
    /// Attacker-less magic hit. Resist is this actor's own only, ModifyIncomingDamage is not
    /// applied, and takenDmg and beAttackState stay unchanged. Example: 40 damage against a resist
    /// of 0.25 deals 30.
    /// </summary>
    public virtual bool TakeMagicHit(int damage, MagicType atkMagicType, bool isHelpHandAtk, bool isFirstAtk)
    {
        //可认定角色已经受到攻击
        isBeHited = true;
        if (HasBehaviorState(ActorBuffState.eMagicalImmune))
        {
			return true;
        }
        if (HasBehaviorState(ActorBehaviorState.eCanNotBeHurted))
        {
            StartCoroutine(EndBeAtkRound(isHelpHandAtk));
            OnHurtPrevented(isHelpHandAtk, null);
            return true;
        }

        float resBonueRate = curAttr.extAttr.resistRate;

        damage = Mathf.CeilToInt(damage * (1.0f - resBonueRate));

        if (!HasBehaviorState(ActorBuffState.eDmg2Hp))
        {
            DecreaseHP(damage);
            ShowBeAttackStatus(BeAttackStatusType.eMagicalHit, this, null, damage, 0, isFirstAtk, atkMagicType);		//角色攻击后的状态
        }
        else
        {
            RestoreHp(damage);
        }

        StartCoroutine(EndBeAtkRound(isHelpHandAtk));
        return true;
    }

    /// <summary>
    /// Same as the attacker-less TakeMagicHit but ignores eCanNotBeHurted; magical immunity still
    /// stops it.
    /// </summary>
    public virtual bool ForceTakeMagicHit(int damage, MagicType atkMagicType, bool isHelpHandAtk, bool isFirstAtk)
    {
        //可认定角色已经受到攻击
        isBeHited = true;
        if (HasBehaviorState(ActorBuffState.eMagicalImmune))
        {
            return true;
        }

        float resBonueRate = curAttr.extAttr.resistRate;

        damage = Mathf.CeilToInt(damage * (1.0f - resBonueRate));

        if (!HasBehaviorState(ActorBuffState.eDmg2Hp))
        {
            DecreaseHP(damage);
            ShowBeAttackStatus(BeAttackStatusType.eMagicalHit, this, null, damage, 0, isFirstAtk, atkMagicType);		//角色攻击后的状态
        }
        else
        {
            RestoreHp(damage);
        }

        StartCoroutine(EndBeAtkRound(isHelpHandAtk));
        return true;
    }

    public virtual int AbsorbDmgByArmor(Actor attacker, int atkDmg)
	{
        lastArmor = curArmor;
        // && binds tighter than ||, so armor is skipped when a non-null attacker holds
        // eArmorIgnorByWeapon, or when curArmor is not positive.
        if (attacker != null && attacker.HasBehaviorState(ActorBuffState.eArmorIgnorByWeapon)   //如果有无视护甲，直接无衰减伤
            || curArmor <= 0)		//如果护甲是0或者小于0，直接输出
		{
			return atkDmg;
        }

        //b1吸收了防御值之后剩余伤害
        int c1;
        //实际吸收的防御值
        int d1 = 0;
        c1 = atkDmg - curArmor;
        // Example: armor 10 against damage 4 gives c1 of -6, so 4 is absorbed, armor drops to 6
        // and 0 passes through.
        if (c1 <= 0)					//如果伤害值小于防御值，进行护甲值减少操作
        {
            c1 = Mathf.Abs(c1);
			d1 = curArmor - c1;
            curArmor = c1;	
            ShowBeAttackStatus(BeAttackStatusType.eArmor, this, attacker, d1, 0, false, MagicType.eUnknow);
            return 0;
		}
		else
		{
			// Example: armor 10 against damage 15 gives c1 of 5, so all 10 armor is used up and 5
			// passes through.
			if (atkDmg > c1)					//如果伤害值大于防御值
			{
				d1 = atkDmg - c1;
                curArmor = 0;
				ShowBeAttackStatus(BeAttackStatusType.eArmor, this, attacker, d1, 0, false, MagicType.eUnknow);
			}
		}

		return c1;
	}
	

	//角色物理攻击目标
    public virtual bool TakePhysicalHit(Actor attacker, int atkVal, EquipSlot equipSlot, bool isHelpHandAtk, bool isFirstAtk)
    {
        // A null attacker returns false before the hit is counted.
        if (attacker == null)
        {
            return false;
        }

        //可认定角色已经受到攻击
        isBeHited = true;

        // Physical immunity returns without ending the round; BeAttackedByWeapon catches it
        // earlier for weapon swings.
        if (HasBehaviorState(ActorBuffState.ePhysicalImmune))           //物理免疫判断
        {
            return true;
        }
        //自动被反击伤害
        if (HasBehaviorState(ActorBehaviorState.eCanNotBeHurted))
        {
            StartCoroutine(EndBeAtkRound(isHelpHandAtk));
            OnHurtPrevented(isHelpHandAtk, attacker);
            return true;
        }

        //不手动设置伤害值则读取攻击者的伤害值
        if (atkVal <= 0)
        {
            // Weapon damage is read only when no positive value is given, and reading it rolls a
            // critical through CalcDamage.
            atkVal = attacker.GetDamage(equipSlot);
        }

        atkVal = ModifyIncomingDamage(AttackMode.ePhysicalAttack, atkVal);
        // takenDmg counts only what exceeds current armor, worked out before armor absorbs
        // anything. With armor 10, a hit of 15 adds 5 and a hit below 10 adds nothing.
        if (atkVal >= curArmor)
        {
            takenDmg += atkVal - curArmor;
            attacker.dealtDmg = takenDmg;
        }

        atkVal = AbsorbDmgByArmor(attacker,atkVal);            //减去目标的水甲

        //处理其他水甲
        if(atkVal > 0)
        {
            // Fully absorbed damage lowers no HP and shows no number; only the armor status is
            // reported.
            if (!HasBehaviorState(ActorBuffState.eDmg2Hp))
            {
                DecreaseHP(atkVal);
                beAttackState = BeAttackStatusType.ePhysicalHit;
                ShowBeAttackStatus (BeAttackStatusType.ePhysicalHit, this, attacker, atkVal, 0, isFirstAtk, MagicType.eUnknow);		//角色攻击后的状态
            }
            else
            {
                RestoreHp(atkVal);
                takenDmg = 0;
                attacker.dealtDmg = 0;
            }
        }

        StartCoroutine(EndBeAtkRound (isHelpHandAtk));
		return true;
	}


    //角色物理攻击目标
    public virtual bool TakePhysicalHit(int atkVal, bool isHelpHandAtk, bool isFirstAtk)
    {
        //可认定角色已经受到攻击
        isBeHited = true;

        if (HasBehaviorState(ActorBuffState.ePhysicalImmune))           //物理免疫判断
        {
            return true;
        }
        //自动被反击伤害
        if (HasBehaviorState(ActorBehaviorState.eCanNotBeHurted))
        {
            StartCoroutine(EndBeAtkRound(isHelpHandAtk));
            OnHurtPrevented(isHelpHandAtk, null);
            return true;
        }

        // With no attacker there is no ModifyIncomingDamage and no damage totals, and the
        // ignore-armor check cannot apply.
        atkVal = AbsorbDmgByArmor(null, atkVal);            //减去目标的水甲

        //处理其他水甲
        if (atkVal > 0)
        {
            if (!HasBehaviorState(ActorBuffState.eDmg2Hp))
            {
                DecreaseHP(atkVal);
                ShowBeAttackStatus(BeAttackStatusType.ePhysicalHit, this, null, atkVal, 0, isFirstAtk, MagicType.eUnknow);		//角色攻击后的状态
            }
            else
            {
                RestoreHp(atkVal);
            }
        }

        StartCoroutine(EndBeAtkRound(isHelpHandAtk));
        return true;
    }

    /// <summary>
    /// Skips immunity, eCanNotBeHurted and armor; only eDmg2Hp changes the outcome. Zero or
    /// negative damage changes nothing but still ends the round.
    /// </summary>
    public virtual bool TakeDirectHit(int atkVal, bool isHelpHandAtk, bool isFirstAtk)
    {
        //可认定角色已经受到攻击
        isBeHited = true;

        //处理其他水甲
        if (atkVal > 0)
        {
            if (!HasBehaviorState(ActorBuffState.eDmg2Hp))
            {
                DecreaseHP(atkVal);
                ShowBeAttackStatus(BeAttackStatusType.ePhysicalHit, this, null, atkVal, 0, isFirstAtk, MagicType.eUnknow);		//角色攻击后的状态
            }
            else
            {
                RestoreHp(atkVal);
            }
        }

        StartCoroutine(EndBeAtkRound(isHelpHandAtk));
        return true;
    }
	//角色战斗后的状态
	public virtual void ShowBeAttackStatus (BeAttackStatusType state, Actor me, Actor atkActor, int atkVal, float delay, 
        bool isFirstAtk, MagicType atkMagicType)
	{
        Vector3 pos = GetInfoShowPosition(); 
        bool isCritical = false;
        // isCritical comes from atkActor's curState, so it reflects the attacker's latest
        // CalcDamage. Only physical and magical hits queue a red number; the other statuses only
        // log.
        if (atkActor != null)
        {
            isCritical = atkActor.curState.isCritical;
        }
        switch ((int)state)
		{
			case (int)BeAttackStatusType.ePhysicalHit :	
	                Debug.Log(actorName + " Be Physic Attacked");
					infoQueue.Enqueue (new InfoShowObject (pos, atkVal.ToString(), Color.red, false, isCritical));
			        break;
            case (int)BeAttackStatusType.eMagicalHit:
	                Debug.Log(actorName + " Be Magic Attacked");
					infoQueue.Enqueue (new InfoShowObject (pos, atkVal.ToString(), Color.red, false, isCritical));
			        break;
	        case (int)BeAttackStatusType.eDodge      :	
	                Debug.Log(actorName + " Dodged");
			        break;
            case (int)BeAttackStatusType.eBlock      :
                Debug.Log(actorName + " Blocked");
				break;
            case (int)BeAttackStatusType.eImmune     :
                Debug.Log(actorName + " Immuned");
				break;
            case (int)BeAttackStatusType.eArmor      :
	                Debug.Log (actorName + "Armor Against");
			        break;
		}
	}

    /// <summary>
    /// Runs last to first, so an affix that removes itself from the list during AutoWork does not
    /// make the loop skip another entry. A null list is ignored.
    /// </summary>
    public void RunAffixList(List<AffixSkillBase> affixList)
    {
        if (affixList == null)
        {
            return;
        }

        for (int i = affixList.Count - 1; i >= 0; --i)
        {
            AffixSkillBase tsb = affixList[i];
            if (tsb != null)
            {
                tsb.AutoWork();
            }
        }
    }

    /// <summary>
    /// Same reverse walk over an ArrayList, with each entry cast to AutoWorkBase.
    /// </summary>
    public void RunWorkList(ArrayList workList)
    {
        if (workList == null)
        {
            return;
        }

        for (int i = workList.Count - 1; i >= 0; --i)
        {
            AutoWorkBase tsb = (AutoWorkBase)workList[i];
            if (tsb != null)
            {
                tsb.AutoWork();
            }
        }
    }

    /// <summary>
    /// Runs first to last with the target set on each affix. The died state is refreshed after each
    /// one, so a later affix sees a death caused by an earlier one.
    /// </summary>
    protected void RunAffixListOnTarget(List<AffixSkillBase> affixList, Actor target)
    {
        for (int i = 0; i < affixList.Count; ++i)
        {
            AffixSkillBase tsb = affixList[i];
            if (tsb == null)
            {
                continue;
            }
            tsb.SetTarget(target);
            tsb.AutoWork();
            UpdateDiedState();
        }
    }

    public void RunAutoWorks()
    {
        RunWorkList(autoworkList);
    }

    public void RunRoundAffixes()
    {
        RunAffixList(roundAffixList);
    }

    public void RunGridTurnOverAffixes()
    {
        RunAffixList(gridTurnOverAffixList);
    }

    public void RunGridRoundAffixes()
    {
        RunAffixList(gridRoundAffixList);
    }



    /// <summary>
    /// A dead actor does no work and returns false. A petrified one skips its round affixes and
    /// auto works but still returns true.
    /// </summary>
    public virtual bool DoAutoWork()
    {
        if (state == ActorState.eDied)
        {
            return false;
        }

        if (!HasBehaviorState(ActorDebuffState.ePetrochemical))
        {
            RunRoundAffixes();
            RunAutoWorks();
        }

        return true;
    }

	public void ClearAttackActor ()
	{
        attackActor = null;
	}
	/// <summary>
	/// Also clears the former target's isBeHited, so its next hit check starts false.
	/// </summary>
	public void ClearBeAttackActor ()
	{
		if (beAttackActor != null)
		{
			beAttackActor.isBeHited  = false;
			beAttackActor            = null; 	
		}
	}
	
	public virtual void OnDied ()
	{
	}
	public virtual void UpdateDualWieldFlag ()
	{
	}
	
	public override void OnLeftClick ()
	{
		
	}
	public override void OnRightClick ()
	{
		
	}

    /// <summary>
    /// Called when eCanNotBeHurted cancels a hit, after the round-end coroutine has started.
    /// attacker is null for attacker-less hits.
    /// </summary>
    protected virtual void OnHurtPrevented(bool isHelpHandAtk, Actor attacker)
	{   
	}

    public virtual void OnAttackEnd()
    {
    }

    /// <summary>
    /// Called on the attacker from AttackTarget, and on the defender from IsAttackHit.
    /// </summary>
    protected virtual void OnBeforeAttack()
    {
    }

    protected virtual void OnBeforeBeAttacked()
    {
    }

    /// <summary>
    /// Called just before the block roll in IsAttackBlocked.
    /// </summary>
    protected virtual void OnBeforeBlock()
    {
    }

    /// <summary>
    /// Works out curAttr.damage for one weapon slot. The weapon ATK plus bonus plus base damage is
    /// scaled by (1 + atkRate + 0.2 for a rod - the effectAttr atkRate when buffAdd). The result is at
    /// least 1. Example: 10+5 with a rate of 0.2 gives 18.
    /// </summary>
    protected virtual void CalcDamage(EquipSlot index, bool buffAdd = true)
    {
        curAttr.damage = 0;
		int num = 0;
		float critRate = 1.0f;
		float r = 0.0f;
		// eUnknow or an empty equipment list means bare hands, using only fullAttr.damage.
		if (index != EquipSlot.eUnknow && equipList.Count > 0)
		{
			EquipAttribute w = equipList[(int)index] as EquipAttribute;
			if ( w != null)
			{
				// A jab-class weapon doubles the critical bonus: with the base 1.5 rate, a damage
				// of 18 becomes ceil(1.5*18*2) = 54.
				if (w.classType == EquipClassType.eJabClass)
				{
					critRate = 2.0F;        //提升至200%
				}
				if (w.subType == EquipSubType.eRod)
				{
					//法杖增加攻击力
					r += 0.2f;
				}

				num += w.GetATK() + w.GetAttrBonus();
			}
		}

        float tRate = fullAttr.extAttr.atkRate + r;
        // With buffAdd false, as in the atk property, effectAttr's atkRate is left out and no
        // critical is rolled.
        if (buffAdd)
        {
            tRate -= effectAttr.extAttr.atkRate;
        }
		curAttr.damage += Mathf.CeilToInt((num + fullAttr.damage) * (1f + tRate));  //攻击率属性也可以这样套用
		
		//角色暴击问题，如果有暴击buff则为暴击，并且减去这个buff
		CommonUtils.ClampMin (ref curAttr.damage, 1);
        // eCriticalCall forces a critical and is used up, and the buff manager's eCriticalCall
        // entry is set to 0.
        if ((HasBehaviorState(ActorBuffState.eCriticalCall) || CommonUtils.IsHit(curAttr.extAttr.criticalAtkRate)) && buffAdd)
        {
            ResetBehaviorState(ActorBuffState.eCriticalCall);
            BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCriticalCall, 0);
            curAttr.damage = Mathf.CeilToInt(GetCriticalDmgRate() * curAttr.damage * critRate);
           //攻击暴击只触发一次
            Debug.Log(actorName + " critical attack, criticalRate = " + curAttr.extAttr.criticalAtkRate);
            curAttr.isCritical = true;
		}
        else
        {
			// isCritical is written on every call, so any later damage read replaces the flag that
			// ShowBeAttackStatus uses.
			curAttr.isCritical = false;
        }

	}

    /// <summary>
    /// Base critical multiplier; subclasses may return another.
    /// </summary>
    public virtual float GetCriticalDmgRate()
    {
        return 1.5f;
    }

    /// <summary>
    /// Writes net armor into curAttr: own armor minus the target's, scaled by own rate minus the
    /// target's rate. Example: 8+2 = 10 against 4, with rates 0.2 and 0.1, gives ceil(6*1.1) = 7.
    /// eArmorSunderCall zeroes the own part once and is used up.
    /// </summary>
    protected virtual void CalcArmorAttr(BaseAttribute targetAttr)
    {
        int val = totalAttr.maxDEF + fullAttr.extAttr.armor;
        float valr = fullAttr.extAttr.armorRate;
        if (HasBehaviorState(ActorDebuffState.eArmorSunderCall))
        {
            ResetBehaviorState(ActorDebuffState.eArmorSunderCall);
            val = 0;
            valr = 0;
        }

        curAttr.extAttr.armor = Mathf.CeilToInt((val - targetAttr.extAttr.armor) * (1 + valr - targetAttr.extAttr.armorRate));
                           
    }

    /// <summary>
    /// Reduction is armor/(armor+20*lv) plus mgRate, capped at 0.75. Example: armor 20 at level 1
    /// gives 0.5 before mgRate.
    /// </summary>
    protected float GetDmgReduceRate(int lv, BaseAttribute targetAttr)
    {
        CalcArmorAttr(targetAttr);

		float der = curAttr.extAttr.armor/(curAttr.extAttr.armor + 20.0f * lv) + curAttr.extAttr.mgRate;
		if (der > 0.75f)
		{
			der  = 0.75f;
		}  
		return der;
    }
	
    /// <summary>
    /// Hook for the hit roll. The base passes the chance to CommonUtils.IsHit.
    /// </summary>
    protected virtual bool RollHit(float reduceDmg)
    {
        return CommonUtils.IsHit(reduceDmg);
    }


    /// <summary>
    /// Runs on the defender. The chance is the attacker's hit rate minus this actor's dodgeRate;
    /// for example, 0.9 minus 0.15 passes 0.75 to RollHit. lv and equipSlot are not read.
    /// </summary>
    protected bool IsAttackHit(float hitRate, int lv, EquipSlot equipSlot)
	{
        OnBeforeAttack();
        float stress = hitRate - curAttr.extAttr.dodgeRate;
        return RollHit(stress);
	}

    /// <summary>
    /// The block chance is this actor's blkRate, capped at 0.75.
    /// </summary>
    protected bool IsAttackBlocked()
    {
        OnBeforeBlock();
        float bd;
        bd = bd = curAttr.extAttr.blkRate;
        if (bd > 0.75f)
        {
            bd = 0.75f;
        }
        return CommonUtils.IsHit(bd);
    }

	/// <summary>
	/// Recomputes curAttr.damage with buffAdd true, so each call can roll a critical and use up
	/// eCriticalCall.
	/// </summary>
	public int gl (EquipSlot index)
	{
        CalcDamage(index, true);
        return curAttr.damage;
	}
	
    /// <summary>
    /// Calls PutOn(false) on each non-null equipment entry; a null list is skipped.
    /// </summary>
    protected void PutOnAllEquips()
	{
        if (equipList == null)
        {
            return;
        }

		for (int i = 0;i < equipList.Count;++i)
		{
			EquipAttribute w = equipList[i] as EquipAttribute;
			if (w != null)
			{
				w.PutOn(false);
			}
		}	
	}

    /// <summary>
    /// Returns null when baseAttr or enhanceAttr is missing. An action outside the three cases
    /// returns an empty generated attribute.
    /// </summary>
    public virtual EquipAttribute GetAttrByAction(AttrOperateAction aoa = AttrOperateAction.eGetAll)
    {
        if (baseAttr == null || enhanceAttr == null)
        {
            return null;
        }
        EquipAttribute ret = new EquipAttribute();
        switch (aoa)
        {
            case AttrOperateAction.eGetAll:
                ret.AddVal(baseAttr, true);
                ret.AddVal(enhanceAttr, true);
                break;
            case AttrOperateAction.eGetBase:
                ret.AddVal(baseAttr, true);
                break;
            case AttrOperateAction.eGetEnhance:
                ret.AddVal(enhanceAttr, true);
                break;
        }

        return (EquipAttribute)ret.GenerateFinal();
    }

    /// <summary>
    /// Revives the actor: attributes are rebuilt from scratch, state is set to alive and HP becomes
    /// a share of full HP (full 80 at 0.5 gives 40). A share of 0 leaves HP at 0, so the next
    /// UpdateDiedState marks the actor dead again.
    /// </summary>
    public void gs (float per)
    {
		UpdateAttr(true, true, true);
		state       = ActorState.eAlive;
        curAttr.hp      = Mathf.CeilToInt(fullAttr.GetFullHp() * per);
    }


    public void gm(int hp)
	{
        RestoreHp(hp, true);
	}

    /// <summary>
    /// The number is queued before the cap, so the whole amount is shown even when part of it is
    /// lost. allowOverHp true caps HP at full, while false lets it exceed full. Under
    /// eHpCanNotBeRestored nothing is restored, and the heal flies toward the monster holding the
    /// lock affix if one is found.
    /// </summary>
    public void gl(int hp, bool allowOverHp = true)
    {
        if (!HasBehaviorState(ActorBehaviorState.eHpCanNotBeRestored))
        {
            infoQueue.Enqueue(new InfoShowObject(GetInfoShowPosition(), hp.ToString(), Color.green, true, false));
            curAttr.hp += hp;       //条件允许的情况下由于恢复引起的生命增加，白天地图加满血，若有上升hp上限值，则增加的hp丢失
            if (curAttr.hp > fullAttr.GetFullHp() && allowOverHp)
            {
                curAttr.hp = fullAttr.GetFullHp();
            }
        }
        else
        {
            Monster target = GameData.GetMonsterWithHpRestoreLockAffix();
            if (target)
            {
                SkillFxManager.PlayHpFly(new Vector3(GameMacro.heroPanelX, GameMacro.heroPanelY, 0), target.transform.localPosition, false);
            }
        }
    }

    //角色增长生命属性（自身生命百分比）
    public void gt (float rate)
	{
        // Example: full HP 200 at rate 0.1 restores 20.
        RestoreHp(Mathf.CeilToInt(fullAttr.GetFullHp() * rate));
	}

    //增加生命值，先基于已有的hp总量，再增加额外的值b
    public void gl(float percent, int addHp)
    {
        // Example: full HP 100 with percent 0.1 and addHp 5 restores 15.
        RestoreHp(Mathf.CeilToInt(fullAttr.GetFullHp() * percent + addHp));
    }

    //角色重新获得生命属性（最大生命值）
    public void RestoreFullHp ()
	{
        RestoreHp(fullAttr.GetFullHp());
	}

	//角色减少生命属性
    public void gx (int hp)
	{
		// Damage below 1 is raised to 1, so every call removes at least 1 HP, with a floor of 0
		// passed on.
		if (hp < 1)
		{
			hp = 1;
		}
		
        DecreaseHpWithLimit(hp, 0);
	}

    /// <summary>
    /// Damage is a share of current HP, not full HP, and HP is floored at 0.
    /// </summary>
    public int DecreaseHpByCurRate(float percent)
	{
        return setHpByRate(percent, 0);
	}

	//角色受到伤害
    public int DecreaseAllHp ()
	{
		return DecreaseHpByCurRate (1.0f);
	}

	/// <summary>
	/// Applies the damage, then lifts HP back to the floor. eUndead or eUndeadEx set the floor to 1
	/// without being used up. eUndeadOnce also sets it to 1 but is used up only when HP really fell
	/// below 1: hp 5 taking 8 drops to -3, the state is removed and HP returns to 1. The blood
	/// effect's flag is true for any type other than exactly Hero.
	/// </summary>
	public void DecreaseHpWithLimit (int hp, int limitHp)
	{
        curAttr.hp -= hp;

		//处理不死BUFF
		if (HasBehaviorState(ActorBuffState.eUndead) 
            || HasBehaviorState(ActorBuffState.eUndeadEx))
		{
			limitHp    =     1;
		}
		//触发不死至一
		if (limitHp != 1 && HasBehaviorState(ActorBuffState.eUndeadOnce))
		{
			limitHp               =     1;
			if (curAttr.hp < limitHp)
			{
				ResetBehaviorState(ActorBuffState.eUndeadOnce);
				curAttr.hp        =        limitHp;
			}
		}
		//角色被攻击后处理
		if (curAttr.hp < limitHp)				//如果体力小于阀值，则输出目前真正有效的伤害值
		{
               curAttr.hp         =        limitHp;				//这个值
		}

        SkillFxManager.PlayLossBlood((base.GetType() != typeof(Hero)),base.transform.localPosition);

		UpdateDiedState ();
	}

    /// <summary>
    /// Example: hp 50 at 0.3 removes 15 and returns 15. The return is the requested damage, not the
    /// HP actually lost after the floor.
    /// </summary>
    public int gs(float per, int limitHp)
    {
        int damageHp = Mathf.CeilToInt(curAttr.hp * per);
        DecreaseHpWithLimit(damageHp, limitHp);
        return damageHp;
    }

    /// <summary>
    /// Damage is a share of full HP (0.25 of 200 is 50) and goes through DecreaseHP with its
    /// minimum of 1.
    /// </summary>
    public int gn(float per)
    {
        int damageHp = Mathf.CeilToInt(fullAttr.GetFullHp() * per);
        DecreaseHP(damageHp);
        return damageHp;
    }

	//角色下降生命上限值
    public void DecreaseMaxHpRate(float rate)
	{
		// Changes baseAttr only, so full and current HP move at the next UpdateAttr.
		baseAttr.extAttr.hpRate -= rate;
        
	}
	
	/// <summary>
	/// 角色下降生命上限百分比
	/// </summary>
	public void DecreaseMaxHpPercent(float percent)
	{
		// Lowers the HP rate by a share of the current multiplier. Example: a rate of 0.5 and a
		// percent of 0.2 takes 0.3 off.
		float apercent = 1 + baseAttr.extAttr.hpRate;
		baseAttr.extAttr.hpRate -= apercent * percent;
	}


	/// <summary>
	/// MP is always capped at full MP here. Under eMpCanNotBeRestored nothing is restored, and a
	/// mana effect flies toward the monster holding the lock affix if one is found.
	/// </summary>
	public void gz (int mp)
	{
		if (!HasBehaviorState(ActorBehaviorState.eMpCanNotBeRestored))
		{
            curAttr.magic += mp;
            if (curAttr.magic > fullAttr.GetFullMp())
			{
                curAttr.magic = fullAttr.GetFullMp();
			}
		}
		else
		{
            Monster target = GameData.GetMonsterWithMpRestoreLockAffix((MonsterBase)null);
            if (target)
            {
                SkillFxManager.PlayManaFly(SkillFxManager.GetFlyTargetPosition(this), target.transform.localPosition, false);
            }
		}
	}
	/// <summary>
	/// 角色重新获得魔法属性百分比
	/// </summary>
	public void gw (float rate)
	{
        RestoreMp (Mathf.CeilToInt(fullAttr.GetFullMp() * rate));
	}

    /// <summary>
    /// Same ratio as attrMpPercent.
    /// </summary>
    public float GetMpPercent()
    {
        return curAttr.magic * 1.0f / fullAttr.GetFullMp();
    }

	/// <summary>
	/// 使角色魔法值上升100
	/// </summary>
	public void RestoreFullMp ()
	{
        RestoreMp(fullAttr.GetFullMp());
	}

	/// <summary>
	/// 使角色魔法值下降100
	/// </summary>
	public void ReduceAllMp ()
	{
		ReduceMp (Mathf.CeilToInt(fullAttr.GetFullMp()));
	}

	//角色减少魔法属性
	public void hc (int damage)
	{
            // MP is floored at 0. The run-out sound plays only when MP lands on exactly 0 and the
            // runtime type is exactly Hero; an overdraw clamped to 0 takes the first branch and
            // plays nothing.
            curAttr.magic -= damage;
            if (curAttr.magic < 0)
			{
                curAttr.magic = 0;
            }
            else if (curAttr.magic == 0)
            {
                if (base.GetType() == typeof(Hero))
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayManaRunout();
                }
            }
	}

	/// <summary>
	/// Saves the old value in lastArmor, then adds and caps at maxArmor.
	/// </summary>
	public void RestoreArmor (int def)
	{
        lastArmor = curArmor;
        curArmor += def;
        CommonUtils.ClampMax(ref curArmor, maxArmor);
    }

    public void RestoreFullArmor()
    {
        lastArmor = curArmor;
        curArmor = maxArmor;
    }

	//角色下降防御属性	 					
	public void DecreaseArmor (int def)
	{
        lastArmor = curArmor;
        curArmor -= def;
        CommonUtils.ClampMin(ref curArmor, 0);
    }

    /// <summary>
    /// Example: maxArmor 13 at 0.5 removes ceil(6.5) = 7.
    /// </summary>
    public void DecreaseArmorByRate(float percent)
	{
        DecreaseArmor(Mathf.CeilToInt(percent * maxArmor));
	}

    /// <summary>
    /// Adds into enhanceAttr. With isAdd, attributes refresh at once with init false, so current HP
    /// and MP shift by the change; without it the addition waits for the next UpdateAttr.
    /// </summary>
    public void gl(BaseAttribute attr, bool isAdd)
    {
        if (attr != null)
        {
            enhanceAttr.AddVal(attr, false);
            if (isAdd)
            {
                UpdateAttr(false, false);
            }
        }
    }
	
    /// <summary>
    /// Adds into effectAttr with no refresh; the change is read at the next damage calculation or
    /// magic hit.
    /// </summary>
    public void gn(BaseAttribute attr)
    {
        if (attr != null)
        {
            effectAttr.AddVal(attr, false);
        }
    }

	//角色的闪避概率
	public void FightByDex(Actor opponent)
	{
		// Picks which side strikes: this actor attacks with chance dex/(dex+opponent dex), so 30
		// against 10 gives 0.75; otherwise the opponent attacks this actor. Both at 0 gives NaN.
		if (null == opponent)
		{
			return ;
		}
		 
        float dc = 1.0f * curAttr.dex / (curAttr.dex + opponent.curAttr.dex);

        if (CommonUtils.IsHit(dc))
        {
            AttackTarget(opponent);
        }
		else
		{
			opponent.AttackTarget(this);
 		}
	}
	
	public virtual Vector3 GetInfoShowPosition ()
	{
		Vector3 d;
        if (transform.renderer != null)
        {
            d = transform.renderer.bounds.max - transform.renderer.bounds.min;
        }
        else
        {
            d = new Vector3(0, 0, 0);
        }
		// Returns a copy of the local position.
		Vector3 p  =  transform.localPosition;
		return new Vector3 (p.x, p.y, p.z);
	}

    public virtual void SetAttackModeBySlot (EquipSlot equipSlot)
	{
	}
	
	/// <summary>
	/// 以下代码用于给子类重载调用使用
	/// </summary>
	public virtual void ReInit ()
	{		
		// Re-runs Awake, which puts equipment on again and rebuilds attributes with init,
		// resetting current HP and MP.
		Awake();
	}

	/// <summary>
	/// The flag is set before the first yield, so it takes effect during StartCoroutine.
	/// </summary>
	public virtual IEnumerator EndAtkRound (bool  isAtkOver = true)
	{
        if (isAtkOver)
        {
            isAtkRoundEnd = true;
        }
		yield return 0;
	}

    /// <summary>
    /// The attacker count drops by one, never below zero, and the flag is set before the first
    /// yield.
    /// </summary>
    public virtual IEnumerator EndBeAtkRound(bool isAtkOver)
	{
        if (attackActorCount > 0)
        {
            attackActorCount--;
        }
		isBeAtkRoundEnd = true;	
		yield return 0;
	}

    public virtual IEnumerator EndBeAtkRoundByDodge()
    {
        if (attackActorCount > 0)
        {
            attackActorCount--;
        }
        isBeAtkRoundEnd = true;
        yield return 0;
    }
	
	/// <summary>
	/// 该协同用于控制显示属性数值的变化（这里以信息队列来进行依次显示）
	/// </summary>
    public virtual IEnumerator ShowInfoQueue(bool isShowAll)
	{
        // Never ends on its own. In drip mode it shows one number, then waits 0.2 s.
        while (true)
        {
            if (infoQueue.Count > 0)
            {
                if (isShowAll)
                {
                    // i rises while Count shrinks, so one pass shows about half the queue (4
                    // queued gives 2) and the rest follow on later frames.
                    for (int i = 0; i < infoQueue.Count; )
                    {
                        InfoShowObject o = infoQueue.Dequeue();
                        InfoShowFactory.Generate(o);
                        ++i;
                    }
                    yield return 0;
                }
                else
                {
                    InfoShowObject o = infoQueue.Dequeue();
                    InfoShowFactory.Generate(o);
                    yield return new WaitForSeconds(0.2f);
                }
            }
            yield return 0;
        }
	}

    /// <summary>
    /// Queues custom text in the given color, shown by ShowInfoQueue like the damage numbers.
    /// </summary>
    public void gl(string content, Color color)
    {
        infoQueue.Enqueue(new InfoShowObject(GetInfoShowPosition(), content, color, false, false));
    }

    /// <summary>
    /// Clears queued numbers. Because isAppeared is false, the next Update calls OnAppear again.
    /// </summary>
    public virtual void OnDisappear()
    {
        isAppeared = false;
        infoQueue.Clear();
    }

    /// <summary>
    /// A dead actor is marked appeared without starting the number coroutine or joining the auto
    /// list.
    /// </summary>
    public virtual void OnAppear()
    {
        if (state != ActorState.eDied)
        {
            StartCoroutine(ShowInfoQueue(false));
            GameData.AddToAutoList(this);
        }
        isAppeared = true;
    }

    /// <summary>
    /// Casts the slot's entry; an index past the end of the list throws.
    /// </summary>
    public EquipAttribute GetEquipBySlot(EquipSlot slot)
    {
        return (EquipAttribute)equipList[(int)slot];
    }

    public bool HasEquipInSlot(EquipSlot slot)
    {
        return equipList[(int)slot] != null;
    }

    /// <summary>
    /// True when the off hand holds offensive equipment, the same test BeAttacked uses for a second
    /// swing.
    /// </summary>
    public bool avx()
    {
        if (HasEquipInSlot(EquipSlot.eHelpHand) && GetEquipBySlot(EquipSlot.eHelpHand).type == EquipType.eOffensive)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Walks last to first and calls UnInit on each skill; entries that are not skills are skipped.
    /// </summary>
    public void UnInitSkills(ArrayList skills)
    {
        for (int i = skills.Count - 1; i >= 0; --i)
        {
            SkillBase s = skills[i] as SkillBase;
            if (s != null)
            {
                SkillBase sb = s as SkillBase;
                if (sb != null)
                {
                    sb.UnInit();
                }
            }
        }
    }

    /// <summary>
    /// Same walk, limited to skills marked isClearByLevel.
    /// </summary>
    public void UnInitSkillsByLevel(ArrayList skills)
    {
        for (int i = skills.Count - 1; i >= 0; --i)
        {
            SkillBase s = skills[i] as SkillBase;
            if (s != null)
            {
                SkillBase sb = s as SkillBase;
                if (sb != null && sb.isClearByLevel)
                {
                    sb.UnInit();
                }
            }
        }
    }

    /// <summary>
    /// Calls RemoveTarget on each non-null affix, last to first.
    /// </summary>
    public void RemoveAffixTargets(List<AffixSkillBase> affixList)
    {
        for (int i = affixList.Count - 1; i >= 0; --i)
        {
            AffixSkillBase sb = affixList[i];
            if (sb != null)
            {
                sb.RemoveTarget();
            }
        }
    }

    public void RemoveAffixTargetsByLevel(List<AffixSkillBase> affixList)
    {
        for (int i = affixList.Count - 1; i >= 0; --i)
        {
            AffixSkillBase sb = affixList[i];
            if (sb != null && sb.isClearByLevel)
            {
                sb.RemoveTarget();
            }
        }
    }

    /// <summary>
    /// Calls ResetTarget only on affixes marked isResetByLevel.
    /// </summary>
    public void ResetAffixTargetsByLevel(List<AffixSkillBase> affixList)
    {
        foreach (AffixSkillBase sb in affixList)
        {
            if (sb != null && sb.isResetByLevel)
            {
                sb.ResetTarget();
            }
        }
    }

    /// <summary>
    /// true suspends each affix and false resumes it.
    /// </summary>
    public void SuspendAffixList(List<AffixSkillBase> affixList, bool isSuspend)
    {
        foreach (AffixSkillBase sb in affixList)
        {
            if (sb != null)
            {
                if (isSuspend)
                {
                    sb.Suspend();
                }
                else
                {
                    sb.Resume();
                }
            }
        }
    }

    /// <summary>
    /// Detaches the affixes of each list named below from their targets.
    /// </summary>
    public virtual void ClearAffixes()
    {
        RemoveAffixTargets(attrAffixList);
        RemoveAffixTargets(roundAffixList);
        RemoveAffixTargets(gridTurnOverAffixList);
        RemoveAffixTargets(gridRoundAffixList);
        RemoveAffixTargets(combatBeforeAtkAffixList);
        RemoveAffixTargets(combatAtkAffixList);
        RemoveAffixTargets(combatBeAtkAffixList);
        RemoveAffixTargets(equipReplaceAffixList);
        RemoveAffixTargets(diedAffixList);
    }

    /// <summary>
    /// The flag decides the action: true suspends and false resumes. The event affixes owned by
    /// this actor in GameData follow the same value, and attrAffixList is not part of this set.
    /// </summary>
    public virtual void SuspendAffixes(bool isClearByLevel)
    {
        SuspendAffixList(roundAffixList, isClearByLevel);
        SuspendAffixList(gridTurnOverAffixList, isClearByLevel);
        SuspendAffixList(gridRoundAffixList, isClearByLevel);
        SuspendAffixList(combatBeforeAtkAffixList, isClearByLevel);
        SuspendAffixList(combatAtkAffixList, isClearByLevel);
        SuspendAffixList(combatBeAtkAffixList, isClearByLevel);
        SuspendAffixList(equipReplaceAffixList, isClearByLevel);
        SuspendAffixList(diedAffixList, isClearByLevel);
        GameData.SuspendEventAffixByOwner(this, isClearByLevel);
    }

    public virtual void __nd26b715881de3752c4e857a1()
    {

    }

    #region 状态（行为、增益、减益）
    /// <summary>
    /// Named wrappers over the short-named state methods.
    /// </summary>
    public void SetBehaviorState(ActorBehaviorState state)
    {
        gl(state);
    }

    public void SetBehaviorState(ActorBuffState state)
    {
        gl(state);
    }

    public void SetBehaviorState(ActorDebuffState state, bool isShowIcon = true)
    {
        gl(state, isShowIcon);
    }

    public void ResetBehaviorState(ActorBehaviorState state)
    {
        gn(state);
    }

    public void ResetBehaviorState(ActorBuffState state)
    {
        gn(state);
    }

    /// <summary>
    /// Resolves to the one-argument removal overload, not the add one.
    /// </summary>
    public void ResetBehaviorState(ActorDebuffState state)
    {
        gl(state);
    }

    public bool HasBehaviorState(ActorBehaviorState state)
    {
        return avt(state);
    }

    public bool HasBehaviorState(ActorBuffState state)
    {
        return avu(state);
    }

    public bool HasBehaviorState(ActorDebuffState state)
    {
        return avv(state);
    }

    // 显示或隐藏减益图标
    public void SetStateWith(bool isShow, ActorDebuffState state)
    {
        gn(isShow, state);
    }

    /// <summary>
    /// True when blockList holds any buff state.
    /// </summary>
    public bool ActorHasBuff()
    {
        return blockList.Count > 0;
    }

    /// <summary>
    /// True while eHpCanNotBeRestored is held.
    /// </summary>
    public bool ActorCantRevive()
    {
        return HasBehaviorState(ActorBehaviorState.eHpCanNotBeRestored);
    }

    public void UpdateActorState(ActorState state, bool canUpdate)
    {
        SetActorState(state, canUpdate);
    }

    /// <summary>
    /// Counts the active (non-passive) skills still running on this actor.
    /// </summary>
    public int ActiveSkillCount()
    {
        int count = 0;
        for (int i = 0; i < autoworkList.Count; ++i)
        {
            SkillBase skill = autoworkList[i] as SkillBase;
            if (skill != null && !skill.isPassiveSkill && skill.CheckIsActive())
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Clears the global skill UI selection only when it points at this actor.
    /// </summary>
    public void RemoveSkillUI()
    {
        if (SkillUIBase.actionObj == this)
        {
            SkillUIBase.actionObj = null;
        }
    }

    public bool CheckAlive()
    {
        return gq();
    }

    public bool AutoWork()
    {
        return DoAutoWork();
    }

    public static Actor GetActorComponent(GameObject obj)
    {
        return gl(obj);
    }

    // 重新初始化（子类重载）
    public void Init()
    {
        ReInit();
    }

    // 离开或回到自动工作列表
    public void immidiatelyRevisionAutomOnLeave()
    {
        GameData.RemoveFromAutoList(this);
    }

    public void immidiatelyRevisionAutomOnJoin()
    {
        GameData.AddToAutoList(this);
    }

    // 远程攻击者在格子翻开后的两步更新，由怪物实现
    public virtual void UpdatePropertyLevel2()
    {
    }

    public virtual void UpdatePropertyLevel3()
    {
    }

    // 角色类型位：英雄为1
    public int TypeBitMask
    {
        // Uses is, so subclasses of Hero count as 1, unlike the exact type checks in
        // DecreaseHpWithLimit and hc.
        get { return (this is Hero) ? 1 : 0; }
    }
    #endregion

    #region 属性
    /// <summary>
    /// Readable aliases over the short-named properties.
    /// </summary>
    public int hp
    {
        get { return auh; }
        set { auh = value; }
    }

    public int mp
    {
        get { return aun; }
    }

    public float attrHpPercent
    {
        get { return aui; }
    }

    public int attrHpMax
    {
        get { return auj; }
    }

    public int mpMaxVal
    {
        get { return auo; }
    }

    public int strength
    {
        get { return aul; }
    }

    public int dex
    {
        get { return aup; }
    }

    public int intelligence
    {
        get { return auq; }
    }

    public float hit
    {
        get { return aur; }
    }

    // 本次攻击造成的伤害
    public int LastAttackDmg
    {
        get { return dealtDmg; }
    }

    // 本次受到的伤害
    public int LastHurtDmg
    {
        get { return takenDmg; }
    }

    // 当前（最终）属性
    public ActorAttribute curState
    {
        get { return curAttr; }
    }

    // 附加属性（装备直加属性和词缀）
    public BaseAttribute ExtAttr
    {
        get { return enhanceAttr; }
    }

    // 装备的总属性
    public EquipAttribute TotalAttr
    {
        get { return totalAttr; }
    }

    // 主手攻击力（不掷暴击）
    public int atk
    {
        get
        {
            // Reads main-hand damage without a critical roll, but it still rewrites curAttr.damage
            // and sets curAttr.isCritical to false, which ShowBeAttackStatus reads later.
            CalcDamage(EquipSlot.eMainHand, false);
            return curAttr.damage;
        }
    }

    // 身上可被吸走的金币
    protected int coinAmount;
    public int CoinAmount
    {
        get { return coinAmount; }
    }

    /// <summary>
    /// Lowers the coin count, floored at 0; the two flags are not read here.
    /// </summary>
    public void DropCoin(int amount, bool isToGround, bool isShow)
    {
        coinAmount -= amount;
        CommonUtils.ClampMin(ref coinAmount, 0);
    }

    public EquipAttribute GetAttrValueByAction(AttrOperateAction action)
    {
        return GetAttrByAction(action);
    }

    public void UpdateAttrAndUI(bool init, bool needAddEnhance, bool autoClear = false)
    {
        UpdateAttr(init, needAddEnhance, autoClear);
    }

    public void AddAttribute(BaseAttribute attr, bool isRefresh)
    {
        gl(attr, isRefresh);
    }

    public void SetExtAttr(BaseAttribute attr)
    {
        gn(attr);
    }

    /// <summary>
    /// Subtracts from enhanceAttr and refreshes with init false, so current HP and MP drop by the
    /// change. A null attr is ignored.
    /// </summary>
    public void ProcessRemoveAttr(BaseAttribute attr)
    {
        if (attr != null)
        {
            enhanceAttr.SubVal(attr, false);
            UpdateAttr(false, false);
        }
    }

    /// <summary>
    /// Writes the rate into fullAttr and curAttr only; the next UpdateAttr rebuilds both from
    /// baseAttr and enhanceAttr.
    /// </summary>
    public void SetArmorRate(float rate)
    {
        fullAttr.extAttr.armorRate = rate;
        curAttr.extAttr.armorRate = rate;
    }

    public void SetArmorByKeyRule()
    {
        InitArmor();
    }

    /// <summary>
    /// Sets curAttr's resist straight from baseAttr plus enhanceAttr.
    /// </summary>
    public void SetResistByKeyRule()
    {
        curAttr.extAttr.resistRate = baseAttr.extAttr.resistRate + enhanceAttr.extAttr.resistRate;
    }

    /// <summary>
    /// Rebuilds attributes with init, resetting current HP and MP.
    /// </summary>
    public void InitHpByKeyRule()
    {
        UpdateAttr(true, true);
    }
    #endregion

    #region 生命与魔法
    public void RestoreHp(int hp, bool allowOverHp = true)
    {
        gl(hp, allowOverHp);
    }

    public void RestoreHp(float rate)
    {
        gt(rate);
    }

    public void RestoreHp(float rate, int addHp)
    {
        gl(rate, addHp);
    }

    public void RestoreMp(int mp)
    {
        gz(mp);
    }

    public void RestoreMp(float rate)
    {
        gw(rate);
    }

    /// <summary>
    /// Example: full MP 50 with rate 0.2 and addMp 3 restores 13.
    /// </summary>
    public void RestoreMp(float rate, int addMp)
    {
        RestoreMp(Mathf.CeilToInt(fullAttr.GetFullMp() * rate + addMp));
    }

    public void ReduceMp(int mp)
    {
        hc(mp);
    }

    public void DecreaseHP(int hp)
    {
        gx(hp);
    }

    // 按生命上限的比例减少生命
    public void DecreaseHP(float rate)
    {
        gn(rate);
    }

    // 直接减少生命，不计护甲和免疫
    public bool DecreaseHP(int hp, bool isHelpHandAtk, bool isFirstAtk)
    {
        return TakeDirectHit(hp, isHelpHandAtk, isFirstAtk);
    }

    // 按当前生命的比例减少生命，最少保留limitHp
    public int setHpByRate(float rate, int limitHp)
    {
        return gs(rate, limitHp);
    }

    /// <summary>
    /// The default rate of 1 revives at full HP.
    /// </summary>
    public void Revive(float hpRate = 1f)
    {
        gs(hpRate);
    }

    public bool TakeMagicDamage(Actor attacker, int dmg, MagicType magicType, EquipSlot slot, bool isHelpHandAtk, bool isFirstAtk)
    {
        return TakeMagicHit(attacker, dmg, magicType, slot, isHelpHandAtk, isFirstAtk);
    }

    public bool TakeMagicDamage(int dmg, MagicType magicType, bool isHelpHandAtk, bool isFirstAtk)
    {
        return TakeMagicHit(dmg, magicType, isHelpHandAtk, isFirstAtk);
    }

    public bool TakeAttackDamage(Actor attacker, int dmg, EquipSlot slot, bool isHelpHandAtk, bool isFirstAtk)
    {
        return TakePhysicalHit(attacker, dmg, slot, isHelpHandAtk, isFirstAtk);
    }

    public bool TakeAttackDamage(int dmg, bool isHelpHandAtk, bool isFirstAtk)
    {
        return TakePhysicalHit(dmg, isHelpHandAtk, isFirstAtk);
    }

    public void showUIFloatString(string content, Color color)
    {
        gl(content, color);
    }
    #endregion

    #region 攻击
    // 本角色攻击目标
    public bool HurtActorByDamageData(Actor target, bool isCounted = true)
    {
        return AttackTarget(target, isCounted);
    }

    public bool isHaveSecondWeapon()
    {
        return avx();
    }

    // 金币的增减，只有英雄持有金币
    public virtual bool ChangeGoldCoins(int coins)
    {
        return false;
    }

    public int GetDamage(EquipSlot slot)
    {
        return gl(slot);
    }

    public int GetDamage()
    {
        return GetDamage(EquipSlot.eUnknow);
    }

    public void SetMagicDmgAndType(AttackMode mode, MagicType type)
    {
        gl(mode, type);
    }

    public void ResetMagicDmgAndType()
    {
        gl();
    }

    // 按武器槽设置攻击方式与魔法类型
    public void AppendDmgScale(EquipSlot slot)
    {
        SetAttackModeBySlot(slot);
    }

    // 装备变化前，恢复临时改变的攻击方式
    public void ResetDescision()
    {
        ResetMagicDmgAndType();
    }

    // 跳过本轮：结束攻击与被攻击
    public void PassRound(int atkRound, int beAtkRound)
    {
        // isRoundEnd is always set. A positive count marks that part of the round as ended, while
        // zero or less reopens it.
        isRoundEnd = true;
        isAtkRoundEnd = atkRound > 0;
        isBeAtkRoundEnd = beAtkRound > 0;
    }
    #endregion
}
