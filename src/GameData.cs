/*
 * Holds the game's shared run state as static fields: table data loaded by InitDataOne, per-floor
 * lists of monsters, grids and affixes, per-scene records, and the flags read by star conditions
 * and shop rolls. ClearGameElement resets per-floor state, and ClearLevelDataForLevelSwitch calls
 * it and then also empties the type maps, the affix counters and the task number. SwitchScene
 * writes the per-scene lists, grid size, wall lists, mask data and affix counts into the current
 * scene's SceneStack and loads the target scene's, so each sub-scene keeps its own state. The rest
 * are lookups over the visible monster list, grid-geometry helpers, resource path builders, and
 * small PlayerPrefs-backed settings.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using System.Reflection;

/// <summary>
/// 该类为游戏数据工厂，存储游戏中所有的地图元素数据，包括阴影数据等等
/// </summary>
public class GameData
{
    public static Vector2 heroSavedPoint;
    public static Vector2 portalPoint;
    /// <summary>
    /// OpenSpecialDoor unlocks this portal, and it checks for null first, so the field may stay
    /// null when a floor has no portal.
    /// </summary>
    public static Portal curPortal;
    public static ArenaAttribute curArena;
    public static Camera battleCamera;
    public static Camera uiCamera;
    public static Loading loading;
    public static DMSAttribute dmsAttribute;

    public static GameMode gameMode = GameMode.eNormal;
    //非竞技场模式下，无限复活的开关
    public static bool isEternality = true;
    //角色出生点坐标
    public static Vector2 userBirthPoint = new Vector2();
    //存档uuid
    public static string uuid = "jalravik_001";
    //场景模式
    public static SceneMode sceneMode = SceneMode.eNormal;
    //当前场景属性
    public static SceneAttribute curScene = null;
    //当前场景怪物属性
    public static SceneMonsterAttribute curSceneMonster = null;
    //当前方块预制件
    public static GameObject curGridPrefab = null;
    //当前背景墙预制件
    public static GameObject curBarrackWallPrefab = null;
    //当前装备属性
    public static List<EquipAttribute> curEquipList = new List<EquipAttribute>();

    //强化映射表<属性类型，强化属性集合>
    public static Hashtable upgradeTypeMap = new Hashtable();

    public static Dictionary<int, MonsterAttrClone> monsterMap = new Dictionary<int, MonsterAttrClone>();

    public static Hashtable monsterTypeMap = new Hashtable();

    public static Hashtable monsterTypeMapDefault = new Hashtable();

    //游戏运行过程中的国际化字段
    public static Dictionary<LocalizationType, string> gameLocalization = new Dictionary<LocalizationType, string>();

    //怪物列表
    public static ArrayList monsterList = new ArrayList();

    //怪物词缀信息
    public static ArrayList monsterAffixList = new ArrayList();

    //英雄信息列表
    public static List<HeroAttrClone> heroList = new List<HeroAttrClone>();

    //场景中的实体信息
    public static ArrayList gridList = new ArrayList();

    //视野中的实体信息
    public static ArrayList visiableMonsterList = new ArrayList();

    //非阴影方块信息
    public static List<MaskGrid> unblockGridList = new List<MaskGrid>();

    //可使用方块信息
    public static List<Vector2> usableGridList = new List<Vector2>();

    //人偶list
    public static ArrayList puppetList = new ArrayList();

    //远程怪物list
    public static List<Monster> remoteMonsterList = new List<Monster>();

    //对应单元的怪物类型
    public static List<MonsterType> monsterAppearList = new List<MonsterType>();

    //默认出怪区
    public static Dictionary<int, MonsterDistributionAttribute> eliteMonsterAppearList = null;

    //地图面具块表
    public static List<MaskGrid> maskGridList = new List<MaskGrid>();

    //事件列表
    public static List<EventAttribute> eventList = new List<EventAttribute>();

    //事件条件判断列表
    public static Dictionary<QuestEventCondType, bool> evcList = new Dictionary<QuestEventCondType, bool>();

    //健康科普相关提示
    public static List<RandomTask> healthList = new List<RandomTask>();

    //标记是否已经翻过牌了
    public static bool isEndTreasure = false;

    //竞技场模式怪物属性
    public static List<MonsterBase> arenaMonsterList = new List<MonsterBase>();

    //自动位置检测
    public static ArrayList levelAutoWorkList = new ArrayList();

    //当前出现了boss的怪物出现区
    public static List<MonsterType> curMonsterAppear = new List<MonsterType>();

    /// <summary>
    /// In this class only ClearLevelDataForLevelSwitch empties these six tables; ClearGameElement
    /// leaves them, so their contents carry over from one floor to the next.
    /// </summary>
    public static Hashtable equipTypeMap = new Hashtable();
    public static Hashtable heroTypeMap = new Hashtable();
    public static Hashtable monsterLvlTypeMap = new Hashtable();
    public static Hashtable skillTypeMap = new Hashtable();
    public static Hashtable propTypeMap = new Hashtable();
    public static Hashtable bonusTypeMap = new Hashtable();

    public static Dictionary<PropType, PropAttribute> propMap = new Dictionary<PropType, PropAttribute>();

    public static bool isPaused = false;
    /// <summary>
    /// Starts true, and in this class it is only ever set to true, by SetAllMonsterKilled and by
    /// CheckIfHasMonster. CalculateSceneCondition reads it for every kill-all star condition.
    /// </summary>
    public static bool isAllMonsterKilled = true;
    /// <summary>
    /// Nothing in this class sets this flag. It is read only by the eKillAllMonsterAndDoNotUseProp
    /// star condition.
    /// </summary>
    public static bool isUsedProps = false;

    //已经开启的方块
    public static List<Vector2> openedGridList = new List<Vector2>();

    /// <summary>
    /// Chooses which scene singleton GetSceneElement reflects over. SaveGameData returns early when
    /// this is eTutorial, and NewbieGuideLv derives from it. ClearLevelDataForLevelSwitch resets it
    /// to eMain.
    /// </summary>
    public static SceneType curSceneType = SceneType.eMain;
    /// <summary>
    /// Holds at most one record per scene type. GetSceneInfo creates a record the first time a type
    /// is asked for, and ClearGameElement empties the map.
    /// </summary>
    public static Dictionary<SceneType, SceneInfo> sceneInfoMap = new Dictionary<SceneType, SceneInfo>();
    /// <summary>
    /// On SwitchScene this object is stored into the leaving scene's record, and the target scene's
    /// stored object replaces it.
    /// </summary>
    public static GameObject curSceneObject = null;

    public static bool isLevelStarted = false;
    public static bool isShopShowed = false;
    public static bool isTreasureShowed = false;
    /// <summary>
    /// eKillCurrentBoss needs both of these flags and isAllMonsterKilled to be true.
    /// ClearGameElement resets both to false.
    /// </summary>
    public static bool isKilledBoss = false;
    public static bool isBossRound = false;

    public static HintAttribute curHint = null;
    public static List<UserStarsAttribute> userStarsList = null;
    public static Dictionary<ActorBuffState, BuffInfoAttribute> buffInfoMap = new Dictionary<ActorBuffState, BuffInfoAttribute>();
    public static Dictionary<ActorDebuffState, DebuffInfoAttribute> debuffInfoMap = new Dictionary<ActorDebuffState, DebuffInfoAttribute>();
    /// <summary>
    /// These four maps stay null until InitDataOne fills them from their attribute tables.
    /// </summary>
    public static Dictionary<GodType, GodAttribute> godMap = null;
    public static InteractiveAttribute curInteractive = null;
    public static Dictionary<TrapType, TrapAttribute> trapMap = null;
    public static Dictionary<AuxiliaryType, AuxiliaryAttribute> auxMap = null;
    public static Dictionary<TerrainType, TerrainAttribute> terrainMap = null;

    /// <summary>
    /// Set only by the SetHeroDie* methods. The methods that set only the type leave the atlas, the
    /// sprite name and the scene name at whatever an earlier call stored.
    /// </summary>
    private static HeroDieType heroDieType_ = HeroDieType.eMonsterAttack;
    private static UIAtlas srcUIAtlas = null;
    private static string srcSpriteName = null;
    private static string godSceneName = null;

    /// <summary>
    /// A fixed array of five slots, all null until something fills them.
    /// </summary>
    public static ShopItemAttribute[] shopItems = new ShopItemAttribute[5];

    /// <summary>
    /// bonusNum and evilMonsterNum are reset by ClearGameElement; curGridCount, curHelpMonsterCount
    /// and slotCount are reset only by ClearLevelDataForLevelSwitch.
    /// </summary>
    public static int bonusNum = 0;
    public static int curGridCount = 0;
    public static int evilMonsterNum = 0;
    public static int curHelpMonsterCount = 0;
    /// <summary>
    /// InitDataOne loads this only while it is null, so once loaded it is kept across later
    /// InitDataOne calls; no method here sets it back to null.
    /// </summary>
    public static UserPropertyAttribute curUserProp = null;
    public static int slotCount = 0;
    public static bool isGuideFinished = false;
    // A tutorial is begun in this run of the program and not finished.
    public static bool HAS_TUTORIAL_IN_PROCESS = false;

    //自动检测list
    public static List<Actor> autoList = new List<Actor>();

    //事件作用对象list
    public static List<AffixSkillBase> eventAffixList = new List<AffixSkillBase>();

    //当前关卡
    private static int curTask = 0;

    public static int curSceneIndex = 0;
    public static int LittleHardLevel = 0;

    /// <summary>
    /// Cached copies of the volumes. They start at 1 and change only through SetMusicVolume and
    /// SetSoundEffectVolume, so they are not read back from PlayerPrefs at startup.
    /// </summary>
    private static float iniMusicVolume = 1f;
    private static float iniSoundEffectVolume = 1f;

    public static HeroDieType GetHeroDieType()
    {
        return heroDieType_;
    }

    public static UIAtlas GetHeroDieUIAtlas()
    {
        return srcUIAtlas;
    }

    public static string GetHeroDieSpriteName()
    {
        return srcSpriteName;
    }

    public static string GetGodSceneName()
    {
        return godSceneName;
    }

    /// <summary>
    /// Records a death by monster attack together with the atlas and sprite for the death screen;
    /// SetHeroDieOfTrap stores the same pair under the trap type.
    /// </summary>
    public static void SetHeroDie(UIAtlas atlas, string sprName)
    {
        heroDieType_ = HeroDieType.eMonsterAttack;
        srcUIAtlas = atlas;
        srcSpriteName = sprName;
    }

    public static void SetHeroDieOfTrap(UIAtlas atlas, string sprName)
    {
        heroDieType_ = HeroDieType.eTrap;
        srcUIAtlas = atlas;
        srcSpriteName = sprName;
    }

    /// <summary>
    /// Changes only the type, so GetHeroDieUIAtlas and GetHeroDieSpriteName still return whatever
    /// an earlier call stored.
    /// </summary>
    public static void SetHeroDieOfDropMode()
    {
        heroDieType_ = HeroDieType.eDropMode;
    }

    /// <summary>
    /// Shares godSceneName with SetHeroDieOfEvent; GetGodSceneName returns the scene name from
    /// whichever of the two ran last.
    /// </summary>
    public static void SetHeroDieOfGod(string sceneName)
    {
        heroDieType_ = HeroDieType.eGod;
        godSceneName = sceneName;
    }

    public static void SetHeroDieOfEvent(string sceneName)
    {
        heroDieType_ = HeroDieType.eEvent;
        godSceneName = sceneName;
    }

    /// <summary>
    /// Read-only pass-through to DevelopmentInfo.forceChinese; there is no setter here.
    /// </summary>
    public static bool forceChinese
    {
        get
        {
            return DevelopmentInfo.forceChinese;
        }
    }

    public static void AddCurrentTaskNum()
    {
        curTask++;
    }

    public static void SetCurrentTask(int a)
    {
        curTask = a;
    }

    public static int GetCurrentTask()
    {
        return curTask;
    }

    public static void ClearCurrentTaskNum()
    {
        curTask = 0;
    }

    /// <summary>
    /// True only while the task counter is 0, which is its value after ClearCurrentTaskNum or a
    /// level-data clear.
    /// </summary>
    public static bool IsInDiabloTask()
    {
        return GetCurrentTask() == 0;
    }

    public static void SetAllMonsterKilled()
    {
        isAllMonsterKilled = true;
    }

    /// <summary>
    /// The count lives in DataFactory's stored fields under "died_count" and defaults to 0 when
    /// nothing is stored yet.
    /// </summary>
    public static int GetDiedCount()
    {
        return DataFactory.GetIntField("died_count", 0);
    }

    /// <summary>
    /// A read-modify-write: with 2 stored, it reads 2 and writes 3.
    /// </summary>
    public static void IncreaseDiedCount()
    {
        int count = GetDiedCount();
        DataFactory.SetProperty("died_count", count + 1);
    }

    /// <summary>
    /// Resets per-floor state: the monster, grid and visibility lists, grid occupancy, opened
    /// grids, shop and treasure flags, the affix counters, the level-scoped event affixes and the
    /// event check flags. The type tables, the equipment and the task number are kept.
    /// </summary>
    public static void ClearGameElement()
    {
        evilMonsterNum = 0;
        bonusNum = 0;

        //怪物属性列表
        monsterList.Clear();

        //场景上的远程怪物列表
        remoteMonsterList.Clear();
        MonsterBase.RemoteMonsterList.Clear();

        //场景内实体list
        gridList.Clear();

        //视野范围内怪物list
        visiableMonsterList.Clear();

        //可通过的格子list
        usableGridList.Clear();

        //视野范围内的方块list
        unblockGridList.Clear();

        //地图面具块表
        maskGridList.Clear();

        // Grid occupancy kept by GridBase is reset together with the mask grid list, so both
        // describe the same empty floor.
        GridBase.ResetOccupancyMaskGrids();

        healthList.Clear();

        //怪物出现区域属性列表
        monsterAppearList.Clear();

        GridWork.needUpdateGrids.Clear();

        //是否翻牌结束了
        isEndTreasure = false;

        //清除竞技场中的怪物
        arenaMonsterList.Clear();

        InfoShowFactory.Clean();

        openedGridList.Clear();

        MaskGrid.isDestoryPalaceEnabled = false;
        isShopShowed = false;
        isTreasureShowed = false;

        SkillUIBase.NewRoundInit(true);

        // Runs before the level-scoped affixes are cleared, and drops every live actor that is not
        // flagged isExistForever from autoList.
        removeRedundancyFromAutoList();

        //清除全局范围buff
        ClearLevelEventAffixBase();

        RandomTask.UpdateTips(string.Empty);

        //清除本关已打开过的陷阱
        InteractivePool.ClearTrap();

        // Replaces the opened-grid array at the current GameMacro.rows by GameMacro.columns, but
        // only if it already exists.
        ClearIsSkullInfo();

        //清除事件状态
        ClearEventState();

        sceneInfoMap.Clear();
        isKilledBoss = false;
        isBossRound = false;
        puppetList.Clear();

        Hero.isMoveEnabled = true;
        Portal.isEnable = true;
        SkillUI.NewRoundInit();
        TreasureManager.ClearCache();
        CommonTooltipPanelBase.list.Clear();

        MagicBottleLockAffix.refCount = 0;
        ExitGuardAffix.refCount = 0;
        SkillLockAffix.refCount = 0;
        HpRestoreLockAffix.refCount = 0;
        MpRestoreLockAffix.refCount = 0;
        MbRestoreLockAffix.refCount = 0;
        AtkAuraAffix.Reset();
        GuardAllMonsterAffix.Reset();
        LifeAuraAffix.Reset();
        ArmorAllMonsterAffix.Reset();
        ResistAuraAffix.Reset();
        HurtAuraAffix.Reset();
        AtkAuraExAffix.Reset();
        MgAuraAffix.Reset();
        MgSunderAffix.Reset();
        HitRateDecAffix.Reset();
        AllGridBlockAffix.isEnable = false;
        ExplodeAffix.explodeCount = 0;
        HeroSuckSkill.isInSuckSkill = false;
        MagicBltUI.isEnable = true;
        MagicBltUI.isRestoreEnable = true;

        BackpackEquipShopPanel.isInitialed = false;
        BackpackPropShopPanel.isInited = false;
        BackpackSkillShopPanel.isInited = false;
        BackpackTatooPanel.isInited = false;

        // Set after the clearing above, so this one condition starts each floor as true. When
        // ClearLevelDataForLevelSwitch runs, its later ClearEvcList call sets it back to false.
        evcList[QuestEventCondType.eIsDisplayByEnter] = true;
    }

    /// <summary>
    /// Does everything ClearGameElement does, then also drops the equipment, the type and
    /// localization tables, all event affixes, the event condition flags, the god state, the NPC
    /// and special-scene maps and the task number.
    /// </summary>
    public static void ClearLevelDataForLevelSwitch()
    {
        curSceneType = SceneType.eMain;

        curGridCount = 0;
        curHelpMonsterCount = 0;
        slotCount = 0;

        BloodItem.Reset();

        LittleHardLevel = 0;

        // Called before the table clears below; ClearGameElement's own steps do not read any of
        // those tables.
        ClearGameElement();

        //清楚装备列表
        curEquipList.Clear();
        equipTypeMap.Clear();

        //清除属性强化传值
        upgradeTypeMap.Clear();

        monsterTypeMap.Clear();
        monsterTypeMapDefault.Clear();
        gameLocalization.Clear();
        heroTypeMap.Clear();
        skillTypeMap.Clear();
        bonusTypeMap.Clear();
        propTypeMap.Clear();
        monsterLvlTypeMap.Clear();
        curMonsterAppear.Clear();

        // Unlike ClearLevelEventAffixBase in ClearGameElement, this removes every event affix, not
        // just those flagged isClearByLevel.
        ClearAllEventAffixBase();
        ClearEvcList();

        GodAttribute.curGod = null;
        DMSystem.isHalfLife = 0;

        GameOverUI.coinBonus = 0;

        //词缀在每关开始时的flush不会清空，要新游戏时初始化词缀才能使用
        CurseAffix.Reset();
        EtchAffix.Reset();
        WeakenAffix.Reset();
        GodAttribute.betrayalCounts = 0;

        NpcManager.UninitPreMap();
        SpecialSceneManager.UninitPreMap();
        SubSceneManager.Reset();

        ClearCurrentTaskNum();
		
		InteractivePool.curAltarCount = 0;
        HeroLifeRestoreByRateSkill.killCount = 0;
        HeroLifeRestoreSkill.killCount = 0;
    }

    //读取各种表
    public static void InitDataOne()
    {
        // Fills the lookup tables from their attribute sources; the map fields assigned here are
        // null until this method runs.
        godMap = GodAttribute.GetGodMap();
        eventList = EventAttribute.GetEventsList();
        // Called after eventList is loaded, so every condition flag starts out false for the new
        // event set.
        ClearEvcList();
        trapMap = TrapAttribute.GetTrapMap();
        auxMap = AuxiliaryAttribute.GetAuxiliaryMap();
        terrainMap = TerrainAttribute.GetTerrainMap();
        buffInfoMap = BuffInfoAttribute.GetInfoList();
        debuffInfoMap = DebuffInfoAttribute.GetInfoList();
		if(curUserProp == null)
        	curUserProp = UserPropertyAttribute.GetUserProperty(uuid);
        userStarsList = UserStarsAttribute.GetByUserId(uuid);

        // The localization map is built only when it is empty, so a second call keeps the existing
        // entries.
        if (gameLocalization.Count <= 0)
            DataFactory.InitlocalizationMap();

        DataFactory.InitMonsterElement();
        DataFactory.InitGridElement();
        DataFactory.InitCharacteristicsElement();
        DataFactory.InitHeroElement();
		
		EquipDatabase.LoadEquipAttribute ();
		HeroDatabase.LoadAllHeroesFromDatabase();
		MonsterDatabase.CacheAllMonsters();
		MonsterDatabase.CacheMonsterAffixAttribute();
		MonsterDatabase.CacheAllEliteMonsters();
		MonsterDistributionAttribute.GetMonsterDistributionMap();
		// The geniuses' star costs are rows of userStarsList, read above.
		GeniusDatabase.AddGeniusAttribute();
		templeAttributeContainer = TempleAttribute.GetTempleMap();
    }

    /// <summary>
    /// The sentinels eUnknow and eMax are never stored. Any other type is added if absent or
    /// overwritten if present, so each type has at most one entry.
    /// </summary>
    public static void SetEvc(QuestEventCondType type, bool value)
    {
        if (type == QuestEventCondType.eUnknow || type == QuestEventCondType.eMax)
            return;

        if (!evcList.ContainsKey(type))
            evcList.Add(type, value);
        else
            evcList[type] = value;
    }

    /// <summary>
    /// Sets every integer value strictly between eUnknow and eMax to false, by casting each int to
    /// the enum. For example, if eUnknow is 0 and eMax is 5, keys 1 through 4 are written.
    /// </summary>
    public static void ClearEvcList()
    {
        if (evcList == null)
            evcList = new Dictionary<QuestEventCondType, bool>();

        int i =(int) QuestEventCondType.eUnknow + 1;

        for (int length = (int) QuestEventCondType.eMax; i < length; i++)
        {
            SetEvc((QuestEventCondType)i, false);
        }
    }

    /// <summary>
    /// Resets isChecked on every loaded event; the events stay in eventList.
    /// </summary>
    public static void ClearEventState()
    {
        foreach (EventAttribute item in eventList)
        {
            item.isChecked = false;
        }
    }

    /// <summary>
    /// Linear search that returns the first event of that type in list order, or null.
    /// </summary>
    public static EventAttribute GetEvent(QuestEventType type)
    {
        foreach (EventAttribute item in eventList)
        {
            if (item.type == type)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Ignores null and any actor already present, so each actor appears in autoList at most once.
    /// </summary>
    public static void AddToAutoList(Actor actor)
    {
        if (autoList == null || actor == null)
            return;

        if (autoList.IndexOf(actor) == -1)
        {
            autoList.Add(actor);
        }
    }

    public static void RemoveFromAutoList(Actor actor)
    {
        if (autoList == null || actor == null)
            return;

        autoList.Remove(actor);
    }

    /// <summary>
    /// Returns -1 both for a null actor and for one that is not in the list.
    /// </summary>
    public static int GetIndexOfAutoList(Actor actor)
    {
        if (autoList == null || actor == null)
            return -1;

        return autoList.IndexOf(actor);
    }

    /// <summary>
    /// Splits autoList into heroes and monsters first, then runs all monsters before any hero. The
    /// calls run over those two new lists, so adding to or removing from autoList during a call
    /// does not change this pass. Actors that are neither a Hero nor a MonsterBase are skipped.
    /// </summary>
    public static void AutoWork()
    {
        List<Actor> listHero = new List<Actor>();
        List<Actor> listMonster = new List<Actor>();

        for (int i = 0; i < autoList.Count; i++)
        {
            Actor actor = autoList[i];
            if (actor is Hero)
                listHero.Add(actor);
            else if (actor is MonsterBase)
                listMonster.Add(actor);
        }

        for (int i = 0; i < listMonster.Count; i++)
        {
            if (listMonster[i] != null)
                listMonster[i].AutoWork();
        }

        for (int i = 0; i < listHero.Count; i++)
        {
            if (listHero[i] != null)
                listHero[i].AutoWork();
        }

    }

    public static void removeRedundancyFromAutoList()
    {
        // Walks backward so that RemoveAt does not shift entries that have not been checked yet.
        for (int index = autoList.Count - 1; index >= 0; index--)
        {
            Actor actor = autoList[index];
            // Uses the Unity object truth test, so null or destroyed entries fail it and remain in
            // the list; only live actors without isExistForever are removed.
            if (actor && !actor.isExistForever)
                autoList.RemoveAt(index);
        }
    }

    //eventAffixList 全局事件容器操作
    public static void AddToEventAffixList(EventAffixBase item)
    {
        if (eventAffixList == null || item == null)
            return;

        if (eventAffixList.IndexOf((AffixSkillBase)item) == -1)
        {
            eventAffixList.Add((AffixSkillBase)item);
        }
    }

    public static void RemoveFromEventAffixList(EventAffixBase item)
    {
        if (eventAffixList == null || item == null)
            return;

        eventAffixList.Remove((AffixSkillBase)item);
    }

    public static int GetIndexOfEventAffixList(EventAffixBase item)
    {
        if (eventAffixList == null || item == null)
            return -1;

        return eventAffixList.IndexOf((AffixSkillBase)item);
    }

    /// <summary>
    /// Runs each registered affix once, then sets every hero skill release state back to eIdle, so
    /// the states are reset after all the affixes have run in this pass.
    /// </summary>
    public static void EventAffixListAutoWork()
    {
        for (int i = 0; i < eventAffixList.Count; i++)
        {
            AffixSkillBase item = eventAffixList[i] as AffixSkillBase;
            if (item != null)
                item.AutoWork();
        }

        for (int i = 0; i < Hero.GetInstance().skillReleaseStateList.Count; i++)
        {
            Hero.GetInstance().skillReleaseStateList[i] = SkillReleaseState.eIdle;
        }
    }

    public static void ClearLevelEventAffixBase()
    {
        // Walks backward, so if RemoveTarget takes an entry out of eventAffixList, the entries
        // still to visit keep their indexes. Only affixes flagged isClearByLevel are touched.
        for (int index = eventAffixList.Count - 1; index >= 0; index--)
        {
            AffixSkillBase item = eventAffixList[index];
            if (item != null && item.isClearByLevel)
                item.RemoveTarget();
        }
    }

    public static void ClearAllEventAffixBase()
    {
        for (int index = eventAffixList.Count - 1; index >= 0; index--)
        {
            AffixSkillBase item = eventAffixList[index];
            if (item != null)
                item.RemoveTarget();
        }
    }

    /// <summary>
    /// Suspends or resumes only the affixes whose owner is this actor; all others are left
    /// unchanged.
    /// </summary>
    public static void SuspendEventAffixByOwner(Actor owner, bool isSuspend)
    {
        for (int index = eventAffixList.Count - 1; index >= 0; index--)
        {
            AffixSkillBase item = eventAffixList[index];
            if (item != null && item.owner == owner)
            {
                if (isSuspend)
                    item.Suspend();
                else
                    item.Resume();
            }
        }
    }

    /// <summary>
    /// Returns a new list of the affixes whose level is at most the given level, in their original
    /// order. For example, with affixes at levels 1, 3 and 5 and level 3, the first two are
    /// returned.
    /// </summary>
    public static ArrayList GetMonsterAffixListByLevel(int level)
    {
        ArrayList list = new ArrayList();
        foreach (MonsterAffixAttribute item in monsterAffixList)
        {
            if (item != null && item.level <= level)
                list.Add(item);
        }
        return list;
    }

    /// <summary>
    /// The level argument is ignored: every level uses GameMacro.columns and a row offset of 0.
    /// </summary>
    public static int GetMapGridCols(int level)
    {
        return GameMacro.columns;
    }

    public static int GetMapGridRowOffset(int level)
    {
        return 0;
    }

    /// <summary>
    /// Adds each straight-direction offset to the cell (x is the row, y the column) and keeps only
    /// results inside rows by columns. For example, an offset of (-1, 0) from a cell in row 0 gives
    /// row -1 and is dropped.
    /// </summary>
    public static List<UnityEngine.Vector2> getDoorBaseGrid(Vector2 vec)
    {
            List<UnityEngine.Vector2> vecList = new List<UnityEngine.Vector2>();

            int row = (int)vec.x;
            int col = (int)vec.y;
            for (int i = 0; i < GameMacro.straightDirections.GetLength(0); i++)
            {
                int r = row + GameMacro.straightDirections[i, 0];
                int c = col + GameMacro.straightDirections[i, 1];

                if (r >= 0 && r < GameMacro.rows && c >= 0 && c < GameMacro.columns)
                {
                    vecList.Add(new Vector2(r, c));
                }
            }

            return vecList;
    }

    /// <summary>
    /// Same as getDoorBaseGrid but uses the diagonal offsets, so edge and corner cells get fewer
    /// neighbours.
    /// </summary>
    public static List<UnityEngine.Vector2> getDegreeBaseGrid(Vector2 vec)
    {
        List<UnityEngine.Vector2> vecList = new List<UnityEngine.Vector2>();

        int row = (int)vec.x;
        int col = (int)vec.y;
        for (int i = 0; i < GameMacro.diagonalDirections.GetLength(0); i++)
        {
            int r = row + GameMacro.diagonalDirections[i, 0];
            int c = col + GameMacro.diagonalDirections[i, 1];

            if (r >= 0 && r < GameMacro.rows && c >= 0 && c < GameMacro.columns)
            {
                vecList.Add(new Vector2(r, c));
            }
        }

        return vecList;
    }

    /// <summary>
    /// Manhattan distance in grid steps. For (2,3) and (5,1): |2-5| + |3-1| = 5. Components are
    /// truncated to int first.
    /// </summary>
    public static int GetSrcNum(Vector2 first, Vector2 second)
    {
        int firstRow, firstCol, secondRow, secondCol;
        int count = 0;

        firstRow = (int)first.x;
        firstCol = (int)first.y;

        secondRow = (int)second.x;
        count = (int)second.y;

        return Mathf.Abs(firstRow - secondRow) + Mathf.Abs(firstCol - count);
    }

    /// <summary>
    /// Converts days to 100-nanosecond ticks (10,000 per millisecond): 1 day gives 86,400,000 ms,
    /// which is 864,000,000,000 ticks. The product is worked out in float and then truncated to
    /// long.
    /// </summary>
    public static long GetTimeOfSomeDays(float days)
    {
        long time = (long)(days * 24 * 60 * 60 * 1000 * 10000);

        return time;
    }

    //格子是否已经开启
    public static bool[,] IsSkullInfo = null;
    /// <summary>
    /// Must run before markIsSkull or GetOpenedGridCount, which index into the array without
    /// checking it.
    /// </summary>
    public static void InitIsSkullInfo()
    {
        IsSkullInfo = new bool[GameMacro.rows, GameMacro.columns];
    }
    /// <summary>
    /// Only a cell that is still false can change, so once a cell is marked true it stays true;
    /// marking with false does nothing.
    /// </summary>
    public static void markIsSkull(Vector2 vec, bool bBool = true)
    {
        bool a = IsSkullInfo[(int)vec.x, (int)vec.y];
        if (!a)
            IsSkullInfo[(int)vec.x, (int)vec.y] = bBool;
    }

    /// <summary>
    /// Counts the true cells over the whole array. For example, with three marked cells on a 5 by 5
    /// grid it returns 3.
    /// </summary>
    public static int GetOpenedGridCount()
    {
        int t_cout = 0;

        bool[,] t_array = IsSkullInfo;
        bool t_gridState;
        int t_i, t_j;
        int t_nRow = t_array.GetLength(0);
        int t_nCol = t_array.GetLength(1);
        for (t_i = 0; t_i < t_nRow; t_i++)
        {
            for (t_j = 0; t_j < t_nCol; t_j++)
            {
                t_gridState = t_array[t_i, t_j];
                if (t_gridState)
                    t_cout++;
            }
        }

        return t_cout;
    }

    /// <summary>
    /// Cleared at the current MAP_GRID size, which the new floor may have changed.
    /// </summary>
    public static void ClearIsSkullInfo()
    {
        if (IsSkullInfo == null)  return;

        IsSkullInfo = new bool[GameMacro.rows, GameMacro.columns];
    }

    /// <summary>
    /// Always builds a new record with an empty SceneStack and overwrites any existing record of
    /// that type.
    /// </summary>
    public static SceneInfo RecordSceneInfo(SceneType type, GameObject scene = null)
    {
        SceneInfo t_sceneInfo = new SceneInfo();
        t_sceneInfo.stack = new SceneStack();
        t_sceneInfo.scene = scene;
        t_sceneInfo.type = type;

        sceneInfoMap[type] = t_sceneInfo;

        return t_sceneInfo;
    }

    /// <summary>
    /// Creates the record the first time a type is asked for, so it never returns null.
    /// </summary>
    public static SceneInfo GetSceneInfo(SceneType type)
    {
        if (!HasSceneInfo(type))
            return RecordSceneInfo(type);
        return sceneInfoMap[type];
    }

    public static bool HasSceneInfo(SceneType type)
    {
        return sceneInfoMap.ContainsKey(type);
    }

    /// <summary>
    /// The order matters: the current scene's state is written into its own stack first, then
    /// monsters still in their dying animation are finished, and only then is the target scene's
    /// state loaded.
    /// </summary>
    public static void SwitchScene(SceneType aimSceneType)
    {
        //清除技能延迟计时
        SkillUI.ResetSkillDelay();

        // For a scene type with no record yet, GetSceneInfo first creates an empty one here.
        SceneInfo t_sceneInfo = GetSceneInfo(curSceneType);
        SwapSceneVariblesWriteInto(t_sceneInfo.stack);
        t_sceneInfo.scene = curSceneObject;

        // Walks backward through the leaving scene's visible monsters and calls DieEnding on those
        // where IsDieBeginning is true, so no death is left half done when the scene changes.
        for (int idx = visiableMonsterList.Count - 1; idx >= 0; idx--)
        {
            Monster item = (Monster)visiableMonsterList[idx];
            if (item != null && item.IsDieBeginning())
            {
                item.DieEnding();
            }
        }

        // On a first visit to the target type the stack is new, so what gets loaded is whatever a
        // new SceneStack holds.
        SceneInfo t_recordAim = GetSceneInfo(aimSceneType);
        SwapSceneVariblesTakeOut(t_recordAim.stack);
        curSceneObject = t_recordAim.scene;
        curSceneType = aimSceneType;

        SkillUI.NewRoundInit();

        // The mask is flushed only after the target scene's mask texture and matrix have been
        // loaded.
        MaskControl.instance.Flush();

        // The hero is re-added because the loaded autoList belongs to the target scene;
        // AddToAutoList skips it if it is already there.
        AddToAutoList(Hero.GetInstance());
    }

    /// <summary>
    /// Stores the GameData lists, the grid occupancy lists, the grid size, the wall lists and
    /// corners, the mask data and each affix's counter. SwapSceneVariblesTakeOut reads the same
    /// fields back.
    /// </summary>
    protected static void SwapSceneVariblesWriteInto(SceneStack stack)
    {
        stack.monsterList = monsterList;
        stack.gridList = gridList;
        stack.visiableMonsterList = visiableMonsterList;
        stack.unblockGridList = unblockGridList;
        stack.usableGridList = usableGridList;
        stack.puppetList = puppetList;
        stack.remoteMonsterList = remoteMonsterList;
        stack.monsterAppearList = monsterAppearList;
        stack.arenaMonsterList = arenaMonsterList;
        stack.levelAutoWorkList = levelAutoWorkList;
        stack.openedGridList = openedGridList;
        stack.skullInfo = IsSkullInfo;
        stack.autoList = autoList;
        stack.eventList = eventAffixList;

        stack.gridUsedList = GridBase.pOccupancyMaskGrids;
        stack.gridEdgeUsedList = GridBase.spawnAlignList;
        stack.remoteMonsterGridList = GridWork.needUpdateGrids;
        stack.remoteMonsterListBase = MonsterBase.RemoteMonsterList;
        stack.curMonsterCount = MonsterBase.MonsterCount;
        stack.isRoundCompleted = MonsterBase.isRoundCompleted;
        // The grid size is saved per scene because each scene may use a different rows by columns
        // size, and the opened-grid array saved above has that shape.
        stack.gridRows = GameMacro.rows;
        stack.gridCols = GameMacro.columns;
        stack.topList = WallFactory.topList;
        stack.bottomList = WallFactory.bottomList;
        stack.leftList = WallFactory.leftList;
        stack.rightList = WallFactory.rightList;
        stack.leftTop = WallFactory.leftTop;
        stack.leftBottom = WallFactory.leftBottom;
        stack.rightTop = WallFactory.rightTop;
        // The bottom-right corner is written into the stack as well, so each scene keeps its own
        // WallFactory.rightBottom.
        stack.rightBottom = WallFactory.rightBottom;

        stack.doneTexture = MaskControl.instance.doneTexture;
        stack.maskMatrix = MaskControl.instance.maskMatrix;

        stack.armorAllMonsterRefCount = ArmorAllMonsterAffix.refCount;
        stack.atkAuraRefCount = AtkAuraAffix.refCount;
        stack.exitGuardRefCount = ExitGuardAffix.refCount;
        stack.guardAllMonsterRefCount = GuardAllMonsterAffix.refCount;
        stack.hitRateDecRefCount = HitRateDecAffix.refCount;
        stack.hpRestoreLockRefCount = HpRestoreLockAffix.refCount;
        stack.hurtAuraRefCount = HurtAuraAffix.refCount;
        stack.lifeAuraRefCount = LifeAuraAffix.refCount;
        stack.magicBottleLockRefCount = MagicBottleLockAffix.refCount;
        stack.mbRestoreLockRefCount = MbRestoreLockAffix.refCount;
        stack.mgAuraRefCount = MgAuraAffix.refCount;
        stack.mgSunderRefCount = MgSunderAffix.refCount;
        stack.isLockAllGrids = AllGridBlockAffix.isEnable;
        stack.mpRestoreLockRefCount = MpRestoreLockAffix.refCount;
        stack.resistAuraRefCount = ResistAuraAffix.refCount;
        stack.skillLockRefCount = SkillLockAffix.refCount;

    }

    /// <summary>
    /// Loads the target scene's state into the static fields. Grid occupancy lists, the remote grid
    /// list and the mask data are loaded only when the stack holds them, so otherwise the current
    /// values stay. All other fields are loaded even when empty.
    /// </summary>
    protected static void SwapSceneVariblesTakeOut(SceneStack stack)
    {
        monsterList = stack.monsterList ;
        gridList = stack.gridList ;
        visiableMonsterList = stack.visiableMonsterList ;
        unblockGridList = stack.unblockGridList ;
        usableGridList = stack.usableGridList ;
        puppetList = stack.puppetList ;
        remoteMonsterList = stack.remoteMonsterList ;
        monsterAppearList = stack.monsterAppearList ;
        arenaMonsterList = stack.arenaMonsterList ;
        levelAutoWorkList = stack.levelAutoWorkList ;
        openedGridList = stack.openedGridList ;
        IsSkullInfo = stack.skullInfo ;
        autoList = stack.autoList ;
        eventAffixList = stack.eventList ;

        if (stack.gridUsedList != null) GridBase.pOccupancyMaskGrids = stack.gridUsedList;
        if (stack.gridEdgeUsedList != null) GridBase.spawnAlignList = stack.gridEdgeUsedList;
        if (stack.remoteMonsterGridList != null) GridWork.needUpdateGrids = stack.remoteMonsterGridList;
        MonsterBase.RemoteMonsterList = stack.remoteMonsterListBase;
        MonsterBase.MonsterCount = stack.curMonsterCount;
        MonsterBase.isRoundCompleted = stack.isRoundCompleted;
        // Loaded together with the opened-grid array above, so the grid size matches the array's
        // shape.
        GameMacro.rows = stack.gridRows;
        GameMacro.columns = stack.gridCols;
        WallFactory.topList = stack.topList;
        WallFactory.bottomList = stack.bottomList;
        WallFactory.leftList = stack.leftList;
        WallFactory.rightList = stack.rightList;
        WallFactory.leftTop = stack.leftTop;
        WallFactory.leftBottom = stack.leftBottom;
        WallFactory.rightTop = stack.rightTop;
        // Mirrors the write side: rightBottom is restored from the target scene's stack, so its
        // value does not carry across scene switches.
        WallFactory.rightBottom = stack.rightBottom;
        
        if (stack.doneTexture != null) MaskControl.instance.doneTexture = stack.doneTexture;
        if (stack.maskMatrix != null) MaskControl.instance.maskMatrix = stack.maskMatrix;
       
        ArmorAllMonsterAffix.refCount = stack.armorAllMonsterRefCount;
        AtkAuraAffix.refCount = stack.atkAuraRefCount;
        // Seven affix types are loaded through Flush with the saved count, and the rest have their
        // refCount assigned directly.
        ExitGuardAffix.Flush(stack.exitGuardRefCount);
        GuardAllMonsterAffix.refCount = stack.guardAllMonsterRefCount;
        HitRateDecAffix.Flush(stack.hitRateDecRefCount);
        HpRestoreLockAffix.Flush(stack.hpRestoreLockRefCount);
        HurtAuraAffix.refCount = stack.hurtAuraRefCount;
        LifeAuraAffix.refCount = stack.lifeAuraRefCount;
        MagicBottleLockAffix.Flush(stack.magicBottleLockRefCount);
        MbRestoreLockAffix.Flush(stack.mbRestoreLockRefCount);
        MgAuraAffix.refCount = stack.mgAuraRefCount;
        MgSunderAffix.refCount = stack.mgSunderRefCount;
        MpRestoreLockAffix.Flush(stack.mpRestoreLockRefCount);
        ResistAuraAffix.refCount = stack.resistAuraRefCount;
        SkillLockAffix.Flush(stack.skillLockRefCount);
        AllGridBlockAffix.isEnable = stack.isLockAllGrids;

    }

    /// <summary>
    /// Looks up the scene field named "battleLayer21" in the current scene and returns its
    /// DirectionalSkillLayer component.
    /// </summary>
    public static DirectionalSkillLayer GetUiLayerDirSkill()
    {
        GameObject t_uiLayer = GetSceneElement("battleLayer21");
        return t_uiLayer.GetComponent<DirectionalSkillLayer>();
    }

    /// <summary>
    /// Picks the singleton for curSceneType, then looks up a public instance or static field with
    /// exactly this name by reflection. It returns null when there is no such field or when the
    /// field's value is not a Transform.
    /// </summary>
    public static GameObject GetSceneElement(string elementName)
    {
        FieldInfo t_Field = null;

        MonoBehaviour t_scene = null;
        switch(curSceneType)
        {
            case SceneType.eMain:
                t_scene = Singleton2Mono<DiabloScene>.GetInstance();
                break;
            case SceneType.eSubCommon:
                t_scene = Singleton2Mono<SubScene>.GetInstance();
                break;
            case SceneType.eSubCarnival:
                t_scene = Singleton2Mono<CarnivalScene>.GetInstance();
                break;
            case SceneType.eSubArena:
                t_scene = Singleton2Mono<ArenaScene>.GetInstance();
                break;
            case SceneType.eTutorial:
                t_scene = Singleton2Mono<TutorialScene>.GetInstance();
                break;
        }

        t_Field = (t_scene).GetType().GetField(elementName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
        if (t_Field == null)
            return null;

        Transform t_tf = t_Field.GetValue(t_scene) as Transform;
        if (t_tf == null)
            return null;

        return t_tf.gameObject;
    }

    /// <summary>
    /// Counts elites in monsterList, which holds the whole floor's monsters, dead ones included.
    /// </summary>
    public static int GetEliteCount()
    {
        int eliteCount = 0;
        foreach(Monster item in monsterList)
        {
            if (item.monsterLvlType == MonsterLevelType.eElite)
                ++eliteCount;
        }
        return eliteCount;
    }

    /// <summary>
    /// These helpers only prefix a resource folder; for example GetBattlePath("x") returns
    /// "Battle/x". GetSpecialEffectStr uses the same particle folder as GetEffectStr.
    /// </summary>
    public static string GetScriptLocation(string str)
    {
        return "UI/" + str;
    }

    public static string GetRootLocation(string str)
    {
        return "UI/root_prefab/" + str;
    }

    public static string GetBattlePath(string name)
    {
        return "Battle/" + name;
    }

    public static string GetEffectStr(string str)
    {
        return "Animations/Particle/" + str;
    }

    public static string GetAnimationStr(string str)
    {
        return "Animations/Sprite_Sheet/" + str;
    }

    public static string GetSpecialEffectStr(string str)
    {
        return GetEffectStr(str);
    }

    public static string getFontStr(string str)
    {
        return "Fonts/" + str;
    }

    public static string GetSoundEffectStr(string str)
    {
        return "Sound/Source/soundfx/" + str;
    }

    public static string GetBackgroundMusicStr(string str)
    {
        return "Sound/Source/bg/" + str;
    }

    public static string GetPropsMusicStr(string str)
    {
        return "Sound/Source/props/" + str;
    }

    public static string MapName(int index)
    {
        // Pads the index to at least three digits: 7 gives "Maps/map_007_collection" and 1234
        // gives "Maps/map_1234_collection".
        string str = "Maps/map_" + String.Format("{0:D3}", index) + "_collection";
        return str;
    }

    public static string GetMonsterMusicStr(string str)
    {
        return "Sound/Source/monster/" + str;
    }

    /// <summary>
    /// Returns the first visible monster whose diedAffixList holds an HpRestoreLockAffix, in list
    /// order. Unlike the Mp and Mb versions, it does not skip any monster.
    /// </summary>
    public static Monster GetMonsterWithHpRestoreLockAffix()
    {
        for (int i = 0; i < visiableMonsterList.Count; i++)
        {
            Monster item = visiableMonsterList[i] as Monster;
            for (int j = 0; j < item.diedAffixList.Count; j++)
            {
                HpRestoreLockAffix affix = item.diedAffixList[j] as HpRestoreLockAffix;
                if (affix != null)
                {

                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Like the Hp version, but skips the calling monster itself, so a monster never finds itself.
    /// </summary>
    public static Monster GetMonsterWithMpRestoreLockAffix(MonsterBase mounterSelf)
    {
        for (int i = 0; i < visiableMonsterList.Count; i++)
        {
            Monster item = visiableMonsterList[i] as Monster;
            if (item == mounterSelf)
                continue;
            for (int j = 0; j < item.diedAffixList.Count; j++)
            {
                MpRestoreLockAffix affix = item.diedAffixList[j] as MpRestoreLockAffix;
                if (affix != null)
                {

                    return item as Monster;
                }
            }
        }
        return null;
    }

    public static Monster GetMonsterWithMbRestoreLockAffix(MonsterBase mounterSelf)
    {
        for (int i = 0; i < visiableMonsterList.Count; i++)
        {
            Monster item = visiableMonsterList[i] as Monster;
            if (item == mounterSelf)
                continue;
            for (int j = 0; j < item.diedAffixList.Count; j++)
            {
                MbRestoreLockAffix affix = item.diedAffixList[j] as MbRestoreLockAffix;
                if (affix != null)
                {

                    return item as Monster;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a star condition to its current result. eUnGetable is always false, eReach and eNone
    /// are always true, and any value not listed is false. The boss condition needs the boss
    /// killed, a boss round and every monster killed.
    /// </summary>
    public static bool CalculateSceneCondition(SceneStarCondition condition)
    {
        switch (condition)
        {
            case SceneStarCondition.eUnGetable:
                return false;
            case SceneStarCondition.eReach:
                return true;
            case SceneStarCondition.eKillAllMonsterBefore:
                return isAllMonsterKilled;
            case SceneStarCondition.eDoNotUseRelive:
                Hero hero = Hero.GetInstance();
                return !hero.HasUsedRelive();
            case SceneStarCondition.eKillAllMonsterAndDoNotUseProp:
                return isAllMonsterKilled && !isUsedProps;
            case SceneStarCondition.eKillAllMonsterAndDoNotUseRelive:
                Hero hero1 = Hero.GetInstance();
                return isAllMonsterKilled && !hero1.HasUsedRelive();
            case SceneStarCondition.eKillCurrentBoss:
                return isKilledBoss && isBossRound && isAllMonsterKilled;
            case SceneStarCondition.eNone:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Order: save the run data, run the hero's game-over steps, then save the user database and
    /// commit it.
    /// </summary>
    public static void DataGameOver()
    {
        SaveGameData();

        Hero.GetInstance().OnGameOver();
        Hero.GetInstance().ResetState();

        UserDatabase.SaveDatabase();

        DbManagerEx.getInstance().Commit();
    }

    /// <summary>
    /// Skipped entirely in the tutorial scene. A living hero's current run is saved; after a death
    /// the run is dropped, GamePause is set to 0 so didRestore becomes false, and the stored level
    /// is reset to 0.
    /// </summary>
    public static void SaveGameData()
    {
        if (curSceneType == SceneType.eTutorial)
            return;

        //保存英雄数据
        HeroDatabase.UpdateHero(Hero.GetInstance());
        //保存当前数据
        if (Hero.GetInstance().state != ActorState.eDied)
        {
            Hero.GetInstance().SaveCurrentData();
        } else
        {
            Hero.ClearCurrentData();
            PlayerPrefs.SetInt("GamePause", 0);
            UserPlayInfoAttribute.UpdateCurrentLvl(uuid, 0);
        }
    }

    /// <summary>
    /// Parses a comma-separated list of PropType names or numbers from PlayerPrefs. Empty pieces
    /// are skipped, so a trailing comma adds nothing, and an unset key gives an empty list. A piece
    /// that is not a valid PropType makes Enum.Parse throw.
    /// </summary>
    public static List<PropType> GetOriginPropTypes()
    {
        List<PropType> propList = new List<PropType>();
        string propTypes = PlayerPrefs.GetString("OriginPropTypes");
        if (!string.IsNullOrEmpty(propTypes))
        {
            string[] propTypesArray = propTypes.Split(',');
            foreach (string item in propTypesArray)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    PropType type = (PropType)((int)Enum.Parse(typeof(PropType), item));
                    propList.Add(type);
                }
            }
        }
        return propList;
    }

    /// <summary>
    /// Returns eUnkonw when nothing is stored. SetOriginGodType stores the enum name, which
    /// Enum.Parse reads back here.
    /// </summary>
    public static GodType GetOriginGodType()
    {
        string godType = PlayerPrefs.GetString("OriginGodType");
        if (string.IsNullOrEmpty(godType))
        {
            return GodType.eUnkonw;
        }
        return (GodType)((int)Enum.Parse(typeof(GodType), godType));
    }

    public static void SetOriginGodType(GodType type)
    {
        PlayerPrefs.SetString("OriginGodType", type.ToString());
    }


    /// <summary>
    /// Returns the first boss in the visible list, whether it is alive or dead.
    /// </summary>
    public static Monster GetExistedBossMonster()
    {
        foreach (Monster item in visiableMonsterList)
        {
            if (item.monsterLvlType == MonsterLevelType.eBoss)
                return item;
        }
        return null;
    }

    /// <summary>
    /// True only in the main scene while the task counter is 19.
    /// </summary>
    public static bool IsFinalLevel()
    {
        return curSceneType == SceneType.eMain && GetCurrentTask() == 19;
    }

    /// <summary>
    /// With isPrefs true it reads the stored value (1 if none is stored); otherwise it returns the
    /// cached value, which SetMusicVolume keeps equal to the last value set.
    /// </summary>
    public static float GetMusicVolume(bool isPrefs)
    {
        if (isPrefs)
            return PlayerPrefs.GetFloat("MusicVolume", 1f);
        else
            return iniMusicVolume;
    }

    public static void SetMusicVolume(float volume)
    {
        PlayerPrefs.SetFloat("MusicVolume", volume);
        iniMusicVolume = volume;
    }

    public static float GetSoundEffectVolume(bool isPrefs)
    {
        if (isPrefs)
            return PlayerPrefs.GetFloat("SoundEffectVolume", 1f);
        else
            return iniSoundEffectVolume;
    }

    public static void SetSoundEffectVolume(float volume)
    {
        PlayerPrefs.SetFloat("SoundEffectVolume", volume);
        iniSoundEffectVolume = volume;
    }

    //影响商店刷新，需要refer
    protected static void AddRandomShop(ShopType shopType, BonusType bonusType, ref List<BonusAttribute> list, float rate = 0.5f)
    {
        if (NpcManager.generatedShopList.IndexOf(shopType) == -1
            && CommonUtils.IsHit(rate))
        {
            BonusAttribute attr = new BonusAttribute();
            attr.type = bonusType;
            list.Add(attr);
        }
    }

    /// <summary>
    /// Resets the three shop panels, then rolls each shop in turn. If all three are added, it
    /// returns them. Otherwise there is a 5 percent chance of a rune stone, and the remaining slots
    /// are filled from the hp, mp and coin bonuses.
    /// </summary>
    public static List<BonusAttribute> GetInitBonusList()
    {
        BackpackPropShopPanel.isInited = false;
        BackpackSkillShopPanel.isInited = false;
        BackpackEquipShopPanel.isInitialed = false;

        const int maxCount = 3;

        List<BonusAttribute> list = new List<BonusAttribute>();

        AddRandomShop(ShopType.eSkillShop, BonusType.eSkillShop, ref list);
        AddRandomShop(ShopType.ePropShop, BonusType.ePropShop, ref list);
        AddRandomShop(ShopType.eEquipShop, BonusType.eEquipShop, ref list);

        if (list.Count == maxCount)
            return list;

        // For example, with one shop added the difference is 2; a rune stone hit lowers it to 1.
        int diff = maxCount - list.Count;

        //符石不影响商店刷新
        if (CommonUtils.IsHit(0.05f))
        {
            BonusAttribute attr = new BonusAttribute();
            attr.type = BonusType.eRuneStone;
            attr.val = 1;
            list.Add(attr);
            --diff;
            if (diff == 0)
                return list;
        }

        List<BonusAttribute> randomList = new List<BonusAttribute>();
        BonusAttribute tmpAttr = new BonusAttribute();
        tmpAttr.type = BonusType.eHp;
        // The hp bonus is 20 percent of the hero's hp rounded up, so hp 37 gives 8; the mp bonus
        // is 25 percent rounded up.
        tmpAttr.val = Mathf.CeilToInt(Hero.GetInstance().hp * 0.2f);
        randomList.Add(tmpAttr);
        tmpAttr = new BonusAttribute();
        tmpAttr.type = BonusType.eMp;
        tmpAttr.val = Mathf.CeilToInt(Hero.GetInstance().mp * 0.25f);
        randomList.Add(tmpAttr);
        tmpAttr = new BonusAttribute();
        tmpAttr.type = BonusType.eCoin;
        // Coins grow with the task number: task 4 gives 14.
        tmpAttr.val = 10 + GetCurrentTask() * 1;
        randomList.Add(tmpAttr);

        // Draws without replacement, so the filled slots are distinct. At most three slots are
        // left to fill, which matches the three candidates.
        for (int i = 0; i < diff; ++i)
        {
            int index = UnityEngine.Random.Range(0, randomList.Count);
            BonusAttribute selected = randomList[index];
            list.Add(selected);
            randomList.Remove(selected);
        }

        return list;

    }

    /// <summary>
    /// Counts only visible monsters that are alive and petrified.
    /// </summary>
    public static int GetMonsterCountWithPetrochemical()
    {
        int count = 0;
        foreach (Monster item in visiableMonsterList)
        {
            if(item.state != ActorState.eDied && item.HasDebuffState(ActorDebuffState.ePetrochemical))
                count ++;
        }
        return count;
    }

    /// <summary>
    /// Only whether the key is present matters. Setting true writes "true", and setting false
    /// deletes the key.
    /// </summary>
    public static bool IsCartoonShowed
    {
        get
        {
            string firstLogin = PlayerPrefs.GetString("cartoon_showed", null);
            return !string.IsNullOrEmpty(firstLogin);
        }
        set
        {
            if(value == true)
                PlayerPrefs.SetString("cartoon_showed", "true");
            else
                PlayerPrefs.DeleteKey("cartoon_showed");
        }
    }

    public static bool IsForceShwoedTutorialScene
    {
        get
        {
            string s = PlayerPrefs.GetString("tutorial_force_showed", null);
            return !string.IsNullOrEmpty(s);
        }
        set
        {
            if(value == true)
                PlayerPrefs.SetString("tutorial_force_showed", "true");
            else
                PlayerPrefs.DeleteKey("tutorial_force_showed");
        }
    }

    /// <summary>
    /// Unlike the count above, this does not check state, so dead monsters without the debuff are
    /// included.
    /// </summary>
    public static List<Monster> GetMonsterListWithoutPetrochemical()
    {
        List<Monster> list = new List<Monster>();
        foreach (Monster item in visiableMonsterList)
        {
            if (!item.HasDebuffState(ActorDebuffState.ePetrochemical))
                list.Add(item);
        }
        return list;
    }

    /// <summary>
    /// The setter only raises the stored value. With 5 stored, setting 3 leaves 5, and setting 8
    /// stores 8.
    /// </summary>
    public static int MaxPastLevel
    {
        get
        {
            return PlayerPrefs.GetInt("MaxPastLevel", 0);
        }
        set
        {
            if (MaxPastLevel < value)
                PlayerPrefs.SetInt("MaxPastLevel", value);
        }
    }

    //入口格子, 入口显示时提示放在这里
    public static Vector2 entryMatrixPos = new Vector2();
    //本层的钥匙数量
    public static int KeyCount = 0;
    //旧日记的信件到达的层数
    public static int EventLetterDay = 0;
    public static GameObject battlePage = null;
    //本层按分布表选出的怪物
    public static Dictionary<int, MonsterAttrClone> mapMonsters = new Dictionary<int, MonsterAttrClone>();
    public static Dictionary<int, MonsterAttrClone> EliteMonsterDict = new Dictionary<int, MonsterAttrClone>();
    public static Dictionary<int, BossMonsterAttrClone> BossMonsterDict = new Dictionary<int, BossMonsterAttrClone>();
    //已购买的商店物品
    public static List<ShopItemAttribute> shopItemList = new List<ShopItemAttribute>();
    public static Hashtable geniusDictionary = new Hashtable();
    public static Hashtable templeAttributeContainer = new Hashtable();
    public static List<MonsterType> baseRemoteMonsterType = new List<MonsterType>();
    public static List<Monster> normalMonsterList = new List<Monster>();
    public static List<Monster> handleMonsterList = new List<Monster>();
    //本层之前已激活的怪物
    public static List<MonsterAttrClone> monsterCloneList = new List<MonsterAttrClone>();
    public static bool isNearbyLevel = false;
    //按id召唤出来的小怪
    public static List<Monster> curLittleFellowMonster = new List<Monster>();
    public static List<Vector2> allPropsMatrixPos = new List<Vector2>();
    public static List<Vector2> globalBlockGrids = new List<Vector2>();
    public static List<int> enableGridPools = new List<int>();
    public static BaseAttribute tempBullet = new BaseAttribute();
    // The start configuration's factors on a monster's attributes (CorrectMonsterAttr); nothing
    // changes them, so each stays 1.
    public static ActorAttribute gameInitModData = new ActorAttribute { hp = 1, damage = 1, extAttr = new BaseExtAttribute { hitRate = 1, dodgeRate = 1, armor = 1, blkRate = 1, criticalAtkRate = 1, resistRate = 1, mgRate = 1 } };
    public static float diffcultyRate = 1f;
    public static int curNecAppLevel = 0;
    public static int g_FixedMonsterCount = 0;
    public static Vector2 skillPos = new Vector2();
    public static bool needSkillSoon = false;
    public static bool showSkillSoonFx = false;
    public static bool isHasOpenCarnivalGate = false;
    public static bool isHasOpenTurnOverGate = false;
    public static bool isSubSceneBossGate = false;
    public static bool turnOverFlag = false;
    public static bool stateChange = false;
    public static bool m_HaveChallenge = false;
    public static bool containsKillAllEvent = false;
    public static bool canAttackRemote = false;
    public static bool eventData = false;
    public static bool isReplayerMode = false;
    public static bool isTest = false;

    /// <summary>
    /// A saved run is restored while GamePause is 1; Hero.SaveCurrentData sets it, a new game or a
    /// death clears it.
    /// </summary>
    public static bool didRestore
    {
        get
        {
            return PlayerPrefs.GetInt("GamePause", 0) == 1;
        }
    }

    /// <summary>
    /// 1 while the tutorial scene runs, 0 otherwise.
    /// </summary>
    public static int NewbieGuideLv
    {
        get
        {
            return curSceneType == SceneType.eTutorial ? 1 : 0;
        }
    }

    /// <summary>
    /// Reads the stored volume and not the cached one, so it counts as muted when the stored volume
    /// is 0 or below.
    /// </summary>
    public static bool GetMusicMute()
    {
        return GetMusicVolume(true) <= 0;
    }

    //本层已死亡的怪物数
    public static int currentKilled
    {
        // Counts dead monsters in monsterList, which holds all of the floor's monsters rather than
        // only the visible ones.
        get
        {
            int count = 0;
            foreach (Monster item in monsterList)
            {
                if (item != null && item.state == ActorState.eDied)
                    count++;
            }
            return count;
        }
    }

    //视野内所有的怪物
    public static List<Monster> GetAllMonsters()
    {
        // Returns a new typed list of every visible monster, dead ones included; changing the
        // result does not change visiableMonsterList.
        List<Monster> list = new List<Monster>();
        foreach (Monster item in visiableMonsterList)
        {
            list.Add(item);
        }
        return list;
    }

    /// <summary>
    /// The living visible monster nearest to the hero, by grid steps; null when there is none.
    /// </summary>
    public static Monster GetNecareMonster()
    {
        Monster result = null;
        int minDistance = int.MaxValue;
        Vector2 heroPos = Hero.GetInstance().MatrixPos;
        foreach (Monster item in visiableMonsterList)
        {
            if (item == null || item.state == ActorState.eDied)
                continue;
            int distance = GetSrcNum(heroPos, item.MatrixPos);
            // Only a strictly smaller distance replaces the current best, so on a tie the monster
            // earlier in the list wins.
            if (distance < minDistance)
            {
                minDistance = distance;
                result = item;
            }
        }
        return result;
    }

    //打乱可交换位置的格子列表
    public static void ShuffleExchangeList()
    {
        // Fisher-Yates shuffle: Unity's int Random.Range excludes its upper bound, so j is picked
        // from 0 to i inclusive.
        for (int i = usableGridList.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            Vector2 temp = usableGridList[i];
            usableGridList[i] = usableGridList[j];
            usableGridList[j] = temp;
        }
    }

    //按行列排序可用格子
    public static void Sort()
    {
        // Orders by x, then by y. For example, (1,2), (0,5) and (1,0) become (0,5), (1,0), (1,2).
        usableGridList.Sort((a, b) => a.x != b.x ? a.x.CompareTo(b.x) : a.y.CompareTo(b.y));
    }

    //没有活着的怪时记为全部击杀
    public static void CheckIfHasMonster()
    {
        // Returns on the first living monster it finds, so the flag is never cleared here. An
        // empty list counts as all monsters killed.
        foreach (Monster item in visiableMonsterList)
        {
            if (item != null && item.state != ActorState.eDied)
                return;
        }
        SetAllMonsterKilled();
    }

    //导弹的额外次数; 本版本没有增加次数的来源
    public static int GetCustomMissileTimes()
    {
        return 0;
    }

    /// <summary>
    /// Does nothing when no portal is set.
    /// </summary>
    public static void OpenSpecialDoor()
    {
        if (curPortal != null)
            curPortal.isLocked = false;
    }
}
