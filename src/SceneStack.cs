/*
 * Holds per-scene state as public fields with no behaviour of its own, so other code reads and
 * writes them directly. Collections start empty, counters start at zero, and several grid arrays
 * start null until something assigns them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneStack
{

    /// <summary>
    /// Never initialised here, so it stays null until assigned.
    /// </summary>
    public System.Collections.Generic.List<List<SceneStarCondition>> sceneLevelStarConditionList;

    /// <summary>
    /// Untyped ArrayList fields return elements as object, so readers must cast them to the stored
    /// type.
    /// </summary>
    public System.Collections.ArrayList monsterList = new ArrayList();
    public List<UnityEngine.Vector2> usableGridList = new List<Vector2>();
    public ArrayList gridList = new ArrayList();
    public System.Collections.ArrayList visiableMonsterList = new System.Collections.ArrayList();
    /// <summary>
    /// This and the other null-initialised grid fields below must be created before use, since
    /// indexing a null array throws.
    /// </summary>
    public bool[,] skullInfo = null;
    public List<MaskGrid> unblockGridList = new List<MaskGrid>();
    public float[,] gridUsedList = null;
    public List<ToolTipAlignType> gridEdgeUsedList = null;
    /// <summary>
    /// Left null, while remoteMonsterList beside it starts as an empty list.
    /// </summary>
    public List<Vector2> remoteMonsterGridList;
    public List<Monster> remoteMonsterList = new List<Monster>();
    public List<MonsterType> monsterAppearList = new List<MonsterType>();
    public List<MonsterBase> arenaMonsterList = new List<MonsterBase>();
    public int curMonsterCount = 0;
    public UnityEngine.GameObject leftTop;
    public UnityEngine.GameObject rightTop;
    public UnityEngine.GameObject leftBottom;
    public UnityEngine.GameObject rightBottom;
    public UnityEngine.Texture2D doneTexture;

    public System.Collections.ArrayList levelAutoWorkList = new ArrayList();
    
    public List<Vector2> openedGridList = new List<Vector2>();
    /// <summary>
    /// Both start at zero, so any grid sized from them stays empty until they are set.
    /// </summary>
    public int gridRows = 0;
    public int gridCols = 0;
    public bool[,] maskMatrix = null;

    /// <summary>
    /// These counters start at zero, and this class never changes them.
    /// </summary>
    public int armorAllMonsterRefCount = 0;
    public int atkAuraRefCount = 0;
    public int exitGuardRefCount = 0;
    public int guardAllMonsterRefCount = 0;
    public int hitRateDecRefCount = 0;
    public int hpRestoreLockRefCount = 0;
    public int hurtAuraRefCount = 0;
    public int lifeAuraRefCount = 0;
    public int magicBottleLockRefCount = 0;
    public int mbRestoreLockRefCount = 0;
    public int mgAuraRefCount = 0;
    public int mgSunderRefCount = 0;
    public int mpRestoreLockRefCount = 0;
    public int resistAuraRefCount = 0;
    public int skillLockRefCount = 0;

    /// <summary>
    /// Starts true, while isLockAllGrids starts false.
    /// </summary>
    public bool isRoundCompleted = true;
    public List<Actor> autoList = new List<Actor>();
    public List<AffixSkillBase> eventList = new List<AffixSkillBase>();
    public bool isLockAllGrids = false;

    public List<MonsterBase> remoteMonsterListBase = new List<MonsterBase>();
    public System.Collections.ArrayList puppetList = new ArrayList();

    public List<GameObject> topList = new List<GameObject>();
    public List<GameObject> bottomList = new List<GameObject>();
    public List<GameObject> leftList = new List<GameObject>();
    public List<GameObject> rightList = new List<GameObject>();
}
