using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The monster on the board: the base of Monster. MonsterAttrClone.SetToMonster copies the
/// monster's data into the fields below by name; Start turns them into the actor's attributes
/// and affixes. The bosses override the steps of the fight (OnTookDamage, OnBeDamaged,
/// OnStepEnd, OnDiedState, _Dead ...).
/// </summary>
public class MonsterBase : Actor
{
    // The monsters that take turns (the cloner boss and its clones).
    public static List<MonsterBase> MonsterBaseList = new List<MonsterBase>();
    // The ranged monsters of the floor; they shoot at the hero at the end of a round.
    public static List<MonsterBase> RemoteMonsterList = new List<MonsterBase>();
    public static int MonsterCount = 0;
    public static bool isRoundCompleted = false;
    // False while a boss turn is running; the next turn waits for it.
    public static bool hasTriggerNext = true;
    public static int hasTmpActMonsterNum = 0;
    // False while a monster is acting, so that grids, portals and entries ignore clicks.
    public static bool isActorIdle = true;
    // True while a death itself starts the enemy turn.
    public static bool c_DieOperation = false;
    public static bool isCreateOtherMonster = false;
    // Set once the first monster of the floor has started.
    public static bool isInited = false;
    public static bool m_isEnable = true;
    public static bool IsActive = true;
    public static bool physicalAttackEnable = true;

    // Time until which monster clicks are ignored (SetClickDelay).
    protected static float clickEnableTime = 0f;

    // Copied from MonsterAttrClone by SetToMonster. hp is the life of the data; the current life
    // is Actor's hp (base.hp here).
    new public float hp;
    public float damage;
    public float armor;
    public float resistRate;
    public float hitRate;
    public float dodgeRate;
    public float blkRate;
    public float criticalRate;
    public float mgRate;
    public float giveExp;
    public float giveExpMulti;
    public int tcId;
    public int tokenCoins;
    public string avatarName;
    public MonsterType monsterType;
    public MonsterLevelType monsterLvlType = MonsterLevelType.eNormal;
    public MonsterRemotePhysicAttackDisplayType remoteAttackDisplayType;
    public ArrayList passiveSkillList = new ArrayList();
    public ArrayList affixList = new ArrayList();

    // The parts of the monster prefab.
    public UILabel hpComponent;
    public UILabel armorComponent;
    public UISprite armorBgComponent;
    public UISprite avatarComponent;
    public UISprite bgComponent;
    public GameObject rangeObject;
    public GameObject domainObject;

    public bool isBossSubMonster = false;
    public bool isHasKey = false;
    public bool isShareHp = false;
    public bool isShowInfo = true;
    public bool isMagicTag = false;
    public bool isDiedHandled = false;
    public int armorValueCurrent = 0;
    public int shield = 0;
    public int hpAdd = 0;
    public string normalSkinConfigName;

    protected bool isDieBeginning = false;
    // Cleared by DisableInitLife, when DMS has already set the monster's attributes.
    protected bool isInitLife = true;
    // Added to the data attributes by SetMonsterInitData. Held as an object, since
    // SetToMonster fills every BaseAttribute field of a monster from its data.
    protected object initData = null;

    public static bool c_IsClickable
    {
        get { return Time.time >= clickEnableTime; }
    }

    public bool isBossOrElite
    {
        get { return monsterLvlType == MonsterLevelType.eBoss || monsterLvlType == MonsterLevelType.eElite; }
    }

    public string monsterAvatarName
    {
        get { return avatarName; }
    }

    public float monsterHitRatio
    {
        get { return curState.extAttr.hitRate; }
    }

    public float monsterDodgeRatio
    {
        get { return curState.extAttr.dodgeRate; }
    }

    /// <summary>
    /// Monster clicks are ignored for a moment after an attack, and a little longer after a kill,
    /// so that one click cannot start two attacks.
    /// </summary>
    public static void SetClickDelay(MonsterBase monster, bool isDied)
    {
        clickEnableTime = Time.time + (isDied ? 0.5f : 0.3f);
    }

    /// <summary>
    /// The name MonsterFactory gives a monster object at (x, y), e.g. "monster_34".
    /// </summary>
    public static string GetMonsterObjName(int x, int y)
    {
        return "monster_" + x.ToString() + y.ToString();
    }

    /// <summary>
    /// The sprite of the monster's kind in the tooltip: the level type for bosses and elites,
    /// else the monster type.
    /// </summary>
    public static string getMonsterType(MonsterLevelType lvlType, MonsterType type)
    {
        if (lvlType == MonsterLevelType.eBoss || lvlType == MonsterLevelType.eElite)
        {
            return "monster_" + lvlType.ToString();
        }
        return "monster_" + type.ToString();
    }

    /// <summary>
    /// Called around the monsters' step when a mask opens; no caller shows an effect of its own.
    /// </summary>
    public static void RemoveMaskPiece(Object piece = null, Transform mask = null, int count = 0)
    {
    }

    protected override void Awake()
    {
        // The data come after Instantiate (SetToMonster), so the actor starts from empty
        // attributes.
        if (baseAttr == null)
        {
            baseAttr = new ActorAttribute();
        }
        base.Awake();
    }

    protected override void Start()
    {
        if (isInitLife)
        {
            InitAttribute();
        }
        base.Start();
        InitAffix();
        isInited = true;
        MonsterCount++;
        UpdateStatusView();
    }

    protected override void Update()
    {
        base.Update();
        if (state == ActorState.eDied)
        {
            OnDiedState();
        }
    }

    /// <summary>
    /// Builds the actor's attributes from the monster's data plus initData, with full life.
    /// </summary>
    protected void InitAttribute()
    {
        ActorAttribute attr = new ActorAttribute();
        attr.hp = Mathf.CeilToInt(hp);
        attr.damage = Mathf.CeilToInt(damage);
        attr.minATK = attr.maxATK = attr.damage;
        attr.extAttr.armor = Mathf.CeilToInt(armor);
        attr.extAttr.resistRate = resistRate;
        attr.extAttr.hitRate = hitRate;
        attr.extAttr.dodgeRate = dodgeRate;
        attr.extAttr.blkRate = blkRate;
        attr.extAttr.criticalAtkRate = criticalRate;
        attr.extAttr.mgRate = mgRate;
        BaseAttribute init = initData as BaseAttribute;
        if (init != null)
        {
            attr.AddVal(init, false);
            attr.damage += init.extAttr.dmgExtra;
        }
        baseAttr = attr;
        UpdateAttrAndUI(true, true);
    }

    /// <summary>
    /// Makes an affix of each MonsterAffixAttribute of the monster and binds it to the monster.
    /// </summary>
    protected void InitAffix()
    {
        for (int i = 0; i < affixList.Count; i++)
        {
            MonsterAffixAttribute affixAttr = affixList[i] as MonsterAffixAttribute;
            if (affixAttr == null)
            {
                continue;
            }
            AffixSkillBase affix = MonsterAffixFactory.GenerateByType(affixAttr.type);
            if (affix != null)
            {
                affix.SetAffixAttr(affixAttr);
                affix.SetOwner(this);
                if (affix.isTargetSelf)
                {
                    affix.SetTarget(this);
                }
            }
        }
    }

    /// <summary>
    /// The extra attributes (e.g. from stars) are added to the data ones; with isReset the
    /// attributes are rebuilt at once, else at Start.
    /// </summary>
    public void SetMonsterInitData(BaseAttribute attribute, bool isReset)
    {
        initData = attribute;
        if (isReset)
        {
            InitAttribute();
        }
    }

    public void DisableInitLife()
    {
        isInitLife = false;
    }

    public void ResetHpAsBlood()
    {
        base.hp = attrHpMax;
        UpdateStatusView();
    }

    /// <summary>
    /// Each copper star takes one point of armour from the boss.
    /// </summary>
    public void ApplyCopperStars(int copperStarNums)
    {
        armor = Mathf.Max(0f, armor - copperStarNums);
    }

    public bool HasAffix(int affixType)
    {
        for (int i = 0; i < affixList.Count; i++)
        {
            MonsterAffixAttribute affixAttr = affixList[i] as MonsterAffixAttribute;
            if (affixAttr != null && (int)affixAttr.type == affixType)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasDebuffState(ActorDebuffState state)
    {
        return HasBehaviorState(state);
    }

    public bool isSheep()
    {
        return HasBehaviorState(ActorDebuffState.eSheep);
    }

    /// <summary>
    /// The active skills, affixes and passive skills, as the monster tooltip lists them.
    /// </summary>
    public List<CommonTooltipMonsterSkillAttribute> getSkillList()
    {
        List<CommonTooltipMonsterSkillAttribute> list = new List<CommonTooltipMonsterSkillAttribute>();
        ArrayList all = new ArrayList(skillList);
        all.AddRange(affixList);
        all.AddRange(passiveSkillList);
        foreach (object item in all)
        {
            SkillBaseAttribute skill = item as SkillBaseAttribute;
            AffixBaseAttribute affix = item as AffixBaseAttribute;
            CommonTooltipMonsterSkillAttribute entry = new CommonTooltipMonsterSkillAttribute();
            if (skill != null)
            {
                entry.name = GameData.forceChinese ? skill.skillName : skill.skillNameEn;
                entry.detail = GameData.forceChinese ? skill.skillDetail : skill.skillDetailEn;
            }
            else if (affix != null)
            {
                entry.name = GameData.forceChinese ? affix.affixName : affix.affixNameEn;
                entry.detail = GameData.forceChinese ? affix.affixDetail : affix.affixDetailEn;
            }
            else
            {
                continue;
            }
            list.Add(entry);
        }
        return list;
    }

    public void UpdateStatusView()
    {
        if (hpComponent)
        {
            hpComponent.text = base.hp.ToString();
        }
        if (armorComponent)
        {
            armorComponent.text = armorValueCurrent.ToString();
            armorComponent.gameObject.SetActive(armorValueCurrent > 0);
            if (armorBgComponent)
            {
                armorBgComponent.gameObject.SetActive(armorValueCurrent > 0);
            }
        }
    }

    public void OnBuffStateUpdate()
    {
        UpdateStatusView();
    }

    public void OnBuffStateEnd()
    {
        UpdateStatusView();
    }

    public void ShowRange(bool show)
    {
        if (rangeObject)
        {
            rangeObject.SetActive(show);
        }
    }

    public void SetDomainEffect(bool isOn)
    {
        if (domainObject)
        {
            domainObject.SetActive(isOn);
        }
    }

    public void setBuffDefenceRate(float rate)
    {
        BaseAttribute attr = new BaseAttribute();
        attr.extAttr.armorRate = rate;
        AddAttribute(attr, true);
    }

    /// <summary>
    /// Marks the cells the monster stands on as taken.
    /// </summary>
    public void GalOccupiedGrids()
    {
        GridBase.SetOccupancyGrid(matrixPos, occupancyType);
    }

    /// <summary>
    /// Hands this monster's place and data to the boss component that replaces it.
    /// </summary>
    public void InActive(MonsterBase monster)
    {
        CommonUtils.CopyFields(GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public), null, monster, this);
        GameData.monsterList.Remove(this);
        GameData.monsterList.Add(monster);
    }

    /// <summary>
    /// The dead monster's body becomes the given puppet: it takes the monster's place and looks.
    /// </summary>
    public void ChangeStatus(ref Actor puppet)
    {
        puppet.MatrixPos = MatrixPos;
        puppet.level = level;
        puppet.actorName = actorName;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Damage straight to the monster, with no attacker: magic when a magic type is given, else
    /// physical.
    /// </summary>
    public void BeHurted(int dmg, MagicType magicType = MagicType.eUnknow, bool isHelpHandAtk = false, bool isFirstAtk = true)
    {
        if (magicType != MagicType.eUnknow)
        {
            TakeMagicDamage(dmg, magicType, isHelpHandAtk, isFirstAtk);
        }
        else
        {
            TakeAttackDamage(dmg, isHelpHandAtk, isFirstAtk);
        }
        UpdateDiedState();
        UpdateStatusView();
    }

    public void UnderAttackShow(int dmg, bool isHelpHandAtk, bool isFirstAtk)
    {
        BeHurted(dmg, MagicType.eUnknow, isHelpHandAtk, isFirstAtk);
    }

    public void StunByTime(float time)
    {
        SetBehaviorState(ActorDebuffState.eStun);
        StartCoroutine(EndStun(time));
    }

    protected IEnumerator EndStun(float time)
    {
        yield return new WaitForSeconds(time);
        ResetBehaviorState(ActorDebuffState.eStun);
    }

    public void MoveBack()
    {
        FitPosition();
    }

    public IEnumerator UpdateLayerForSkillSelectTarget(bool isSelected)
    {
        yield return 0;
        FitPosition();
    }

    /// <summary>
    /// A ranged monster's shot at the hero at the end of the round; the shot's effect deals the
    /// damage when it lands (DoMonsterAttackHero).
    /// </summary>
    public IEnumerator AttackHero(Hero hero)
    {
        isAtkRoundEnd = false;
        StartCoroutine(RemoteAtkBackNormal(true));
        SkillFxManager.PlayRemoteMonsterAttack((Monster)this, hero, true);
        yield return 0;
    }

    public void DoMonsterAttackHero(Actor hero, bool isCounted)
    {
        HurtActorByDamageData(hero, isCounted);
    }

    /// <summary>
    /// Holds the monsters busy while a shot flies, then ends this monster's attack.
    /// </summary>
    public IEnumerator RemoteAtkBackNormal(bool isRoundAttack)
    {
        isActorIdle = false;
        yield return new WaitForSeconds(0.5f);
        isAtkRoundEnd = true;
        isRoundEnd = true;
        isActorIdle = true;
    }

    /// <summary>
    /// A clone of this monster, which stands in the same place and takes turns with it.
    /// </summary>
    public IEnumerator SplitSubMyself()
    {
        GameObject obj = Object.Instantiate(gameObject) as GameObject;
        obj.transform.parent = transform.parent;
        obj.transform.localPosition = transform.localPosition;
        obj.transform.localScale = transform.localScale;
        MonsterBase clone = obj.GetComponent<MonsterBase>();
        clone.isBossSubMonster = true;
        MonsterBaseList.Add(clone);
        GameData.visiableMonsterList.Add(clone);
        yield return 0;
    }

    /// <summary>
    /// Brings the monster back into play after its turn was blocked.
    /// </summary>
    public void ReactiveSelf()
    {
        ResetBehaviorState(ActorBehaviorState.eInActive);
        ResetBehaviorState(ActorBehaviorState.eBanAttack);
        gameObject.SetActive(true);
        UpdateStatusView();
    }

    public void _Die(ActorState actorState, bool canUpdate)
    {
        UpdateActorState(actorState, canUpdate);
        if (actorState == ActorState.eDied)
        {
            OnDiedState();
        }
    }

    public bool IsDieBeginning()
    {
        return isDieBeginning && !isDiedHandled;
    }

    /// <summary>
    /// Ends a death: the body leaves the board.
    /// </summary>
    public void DieEnding()
    {
        if (isDiedHandled)
        {
            return;
        }
        isDiedHandled = true;
        gameObject.SetActive(false);
    }

    protected IEnumerator DieFade()
    {
        yield return new WaitForSeconds(0.5f);
        DieEnding();
    }

    public virtual bool CanBeHit()
    {
        return state != ActorState.eDied;
    }

    /// <summary>
    /// After the monster was attacked; the bosses check their phases here.
    /// </summary>
    public virtual bool OnBeDamaged()
    {
        UpdateStatusView();
        return state != ActorState.eDied;
    }

    /// <summary>
    /// Before the monster takes an attack; false refuses it.
    /// </summary>
    public virtual bool OnTookDamage(Actor fromActor)
    {
        return CanBeHit();
    }

    public override bool BeAttacked(Actor a)
    {
        if (!OnTookDamage(a))
        {
            isBeAtkRoundEnd = true;
            return false;
        }
        bool ret = base.BeAttacked(a);
        OnBeDamaged();
        return ret;
    }

    /// <summary>
    /// The energy a boss shows; plain monsters show none.
    /// </summary>
    public virtual int GetShowEnergyNumber()
    {
        return 0;
    }

    /// <summary>
    /// How many clones a kill makes of the monster; the cloner boss's clones make none.
    /// </summary>
    public virtual int OnBeKillClone(int counter)
    {
        return counter;
    }

    /// <summary>
    /// The monster answers the hero's attack and ends its step.
    /// </summary>
    protected virtual void OnAttackReplying(Hero attackedActor, bool attackSkillIsBeCounted)
    {
        if (state != ActorState.eDied)
        {
            OnStepEnd(attackedActor);
        }
    }

    public virtual void OnStepEnd(Actor fromActor)
    {
        isAtkRoundEnd = true;
        isRoundEnd = true;
    }

    /// <summary>
    /// Starts a death once: the death handling (_Dead) runs, then the body fades.
    /// </summary>
    protected virtual void OnDiedState()
    {
        if (isDieBeginning)
        {
            return;
        }
        isDieBeginning = true;
        _Dead();
        StartCoroutine(DieFade());
    }

    /// <summary>
    /// The death of the monster: its death affixes, the kill count, the experience for the hero,
    /// and it leaves the monster lists.
    /// </summary>
    protected virtual void _Dead()
    {
        RunDiedAffixes();
        RemoteMonsterList.Remove(this);
        MonsterBaseList.Remove(this);
        MonsterCount--;
        // A side area counts its monsters apart: its gate opens when none is left.
        if (GameData.curSceneType != SceneType.eMain)
        {
            SubSceneManager._cntSubScene--;
        }
        switch (monsterLvlType)
        {
            case MonsterLevelType.eElite:
                DataStatistics.data.killEliteMonsterCounts++;
                break;
            case MonsterLevelType.eBoss:
                DataStatistics.data.killBossMonsterCounts++;
                break;
            default:
                DataStatistics.data.killNormalMonsterCounts++;
                break;
        }
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            hero.AddExp(Mathf.CeilToInt(giveExp));
        }
        DropTreasure();
        RuneStoneManager.DropByMonster(this);
        // The tutorial has no DMS row, and drops no blood.
        if (GameData.dmsAttribute != null && CommonUtils.IsHit(GameData.dmsAttribute.bloodVialProb))
        {
            DropBlood();
        }
        if (isHasKey)
        {
            DropKey();
        }
        UpdateStatusView();
        // The floor's tasks count the death (the last one clears the floor).
        RandomTask.SendMonsterBeDied(this);
    }

    /// <summary>
    /// Blood that the monster leaves on its cell (the floor's blood_vial_prob); a click on it heals
    /// the hero.
    /// </summary>
    protected void DropBlood()
    {
        BloodItem blood = DropOnCell("blood", BloodItem.GetBloodObjName((int)MatrixPos.x, (int)MatrixPos.y)).GetComponent<BloodItem>();
        blood.MatrixPos = MatrixPos;
        blood.SetOccupancyGrid();
    }

    /// <summary>
    /// The key this monster carried (ElementsFactory.GenerateKeys) lies on its cell.
    /// </summary>
    protected void DropKey()
    {
        GameObject obj = DropOnCell("key", Key.GetKeyObjName((int)MatrixPos.x, (int)MatrixPos.y));
        obj.GetComponent<Key>().MatrixPos = MatrixPos;
    }

    // An object of the battle prefab prefabName, named objName, on this monster's cell.
    GameObject DropOnCell(string prefabName, string objName)
    {
        GameObject prefab = Resources.Load(GameData.GetBattlePath(prefabName), typeof(GameObject)) as GameObject;
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        obj.name = objName;
        obj.transform.parent = transform.parent;
        obj.transform.localPosition = transform.localPosition;
        obj.transform.localScale = Vector3.one;
        return obj;
    }

    /// <summary>
    /// The monster's drop from its treasure class: a box (or coins) on its cell, unless the roll
    /// gives nothing.
    /// </summary>
    protected void DropTreasure()
    {
        GameObject obj = DropOnCell("treasure_box_in_main_game", TreasureBoxMainGame.GetTreasureObjName((int)MatrixPos.x, (int)MatrixPos.y));
        TreasureBoxMainGame box = obj.GetComponent<TreasureBoxMainGame>();
        box.MatrixPos = MatrixPos;
        TreasureManager.GenerateTreasure(this, tcId, box.attr);
        if (box.attr.equipList.Count == 0 && box.attr.coinNum == 0 && box.attr.tokenCoins == 0)
        {
            Object.Destroy(obj);
        }
    }
}
