/*
 * Builds each new floor and balances it against the hero: Implement creates the monsters and
 * events, scores the hero and the floor into Low, Middle or High levels, and when they differ
 * hands the floor's point to DynamicAdjusting. DynamicAdjusting sets fixed_value and then runs
 * UpgradeScene or DowngradeScene. Those apply one change at a time, re-level the floor after each,
 * and stop once the point crosses weightDrops + fixed_value. The levels, the threshold, the
 * element grids and the text log are static fields shared across these calls. So HeroAttrActivity
 * and SceneActivity must run before DynamicAdjusting reads the levels. CountlyEvent is a separate
 * record whose flags note which optional fields were assigned.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// An event record with a key, a count and two optional fields; UsingSum and UsingSegmentation let
/// a reader tell a field that was never assigned from one assigned null.
/// </summary>
public class CountlyEvent
{
	private double? _sum;
	private Dictionary<string, string> _segmentation;
    
    /// <summary>
    /// Count is left at its default of 0, and both optional fields start unset with their flags
    /// off.
    /// </summary>
    public CountlyEvent()
    {
        Key = string.Empty;
        UsingSum = false;
        UsingSegmentation = false;
    }

    public string Key { get; set; }
    public int Count { get; set; }

    public bool UsingSum { get; private set; }

    public double? Sum
    {
        get { return _sum; }
        set
        {
            // Any assignment turns the flag on, even assigning null, and nothing in this class
            // turns it off again.
            UsingSum = true;
            _sum = value;
        }
    }

    public bool UsingSegmentation { get; private set; }

    public Dictionary<string, string> Segmentation
    {
        get { return _segmentation; }
        set
        {
            // As with Sum, assigning null still marks segmentation as used.
            UsingSegmentation = true;
            _segmentation = value;
        }
    }
}
/// <summary>
/// Every member is static, so the levels, threshold, grids and log persist from one floor to the
/// next until Implement resets some of them.
/// </summary>
public class DMSystem
{
	
    /// <summary>
    /// A non-null grid means that element is on the floor. CalcSceneCounter subtracts a weight for
    /// each one present, UpgradeScene destroys and nulls them, and DowngradeScene checks for null
    /// before adding a furnace or shop.
    /// </summary>
    public static MaskGrid furnaceMaskGrid = null;
    public static MaskGrid businessmanMaskGrid = null;
    public static MaskGrid templeMaskGrid = null;
    public static MaskGrid palaceMaskGrid = null;
    public static MaskGrid randomItemMaskGrid = null;
    /// <summary>
    /// Reset to 0 by Implement, then raised once for a challenge sub-scene and once for a hit on
    /// the key roll in GenerateEvent.
    /// </summary>
    public static int deRandomKey = 0;
    public static int deRandomItem = 0;
    //上次出现神的层数, 两次出现神之间至少相隔的层数
    public static int lastGodFloor = 0;
    public static int minGodFloorGap = 2;
    public static int isHalfLife = 0;
    /// <summary>
    /// Both levels are written only by HeroAttrActivity and SceneActivity; DynamicAdjusting turns
    /// their integer difference into the direction of adjustment.
    /// </summary>
    protected static DecideLevel heroCurLevel;
    protected static DecideLevel sceneCurLevel;
    /// <summary>
    /// Chosen per level pair by DynamicAdjusting; if no listed pair matches, it keeps the value
    /// from the previous floor.
    /// </summary>
    protected static float fixed_value = 0f;
    protected static int seqMax;
    protected static int weightDrops;
    protected static float sceneKeyProb = 0f;


	/// <summary>
	/// Cleared by Implement and appended to by each adjustment step; WriteCsv writes it out as is.
	/// </summary>
	public static string log = "Just Right \n";
    public static int tryingTimes = 5;
	#region Dynamic Adjusting
	/// <summary>
	/// Adds five weights, each from CalculateWeight on a raw value: hp, mp, magic bullet level,
	/// prop panel count, and the number of filled slots in itemList and equipList together. For
	/// example, weights 3, 2, 1, 0 and 4 give a counter of 10.
	/// </summary>
	protected static int GetHeroAttrCounter()
	{
		Hero heroObj = Hero.GetInstance();
		int hpWeight = DMSWeightAttribute.weightMap[DMSWeightType.eHpRate].CalculateWeight(heroObj.hp);
		int mpWeight = DMSWeightAttribute.weightMap[DMSWeightType.eMagic].CalculateWeight(heroObj.mp);
		int mbWeight = DMSWeightAttribute.weightMap[DMSWeightType.eMb].CalculateWeight(MagicBltUI.GetMbLevel());
        int propWeight = DMSWeightAttribute.weightMap[DMSWeightType.eProp].CalculateWeight(PropUIManager.GetPropPanelCount());
        int equipCount = 0;
        // Null entries are empty slots, so only slots holding something raise equipCount.
        for (int i = 0; i < heroObj.itemList.Count; i++)
        {
            if (heroObj.itemList[i] != null)
                equipCount++;
        }
        for (int i = 0; i < heroObj.equipList.Count; i++)
        {
            if (heroObj.equipList[i] != null)
                equipCount++;
        }            
        int equipWeight = DMSWeightAttribute.weightMap[DMSWeightType.eEquip].CalculateWeight(equipCount);

        return hpWeight + mpWeight + mbWeight + propWeight + equipWeight;
	}
    
    /// <summary>
    /// A living monster adds the general weight, plus the elite and remote bonuses when they apply.
    /// The prop weight and the weight of each present element are then subtracted, so the result
    /// can be negative.
    /// </summary>
    protected static int CalcSceneCounter()
    {
        int ret = 0;
        // monster counter
        for (int i = 0; i < GameData.monsterList.Count; i++)
        {
            Monster obj = (Monster)GameData.monsterList[i];
            // Null entries and dead monsters add nothing.
            if (obj != null && obj.state!= ActorState.eDied)
            {
                ret += DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1.0f);
                // elite monster
                if (obj.monsterLvlType == MonsterLevelType.eElite)
                {
                    ret += DMSWeightAttribute.weightMap[DMSWeightType.eEliteMonsterFix].CalculateWeight(1.0f);
                }
                // remote monster
                if (obj.rangeMode == AttackRange.eRemote)
                {
                    ret += DMSWeightAttribute.weightMap[DMSWeightType.eRemoteMonsterFix].CalculateWeight(1.0f);
                }
            }
        }
        // prop counter
        int deRandomProp = ret - DMSWeightAttribute.weightMap[DMSWeightType.eProp].CalculateWeight(GameData.dmsAttribute.propMax - 1);
        // weapon box
        if (randomItemMaskGrid != null)
        {
            deRandomProp -= DMSWeightAttribute.weightMap[DMSWeightType.eRandomItem].CalculateWeight(1.0f);
        }
        // palace
        if (palaceMaskGrid != null)
        {
            deRandomProp -= DMSWeightAttribute.weightMap[DMSWeightType.ePalace].CalculateWeight(1.0f);
        }
        // furnace
        if (furnaceMaskGrid != null)
        {
            deRandomProp -= DMSWeightAttribute.weightMap[DMSWeightType.eFurnace].CalculateWeight(1.0f);
        }
        // businessman
        if (businessmanMaskGrid != null) 
        {
            deRandomProp -= DMSWeightAttribute.weightMap[DMSWeightType.eBusinessman].CalculateWeight(1.0f);
        }
        // temple
        if (templeMaskGrid != null)
        {
            deRandomProp -= DMSWeightAttribute.weightMap[DMSWeightType.eTemple].CalculateWeight(1.0f);
        }

        return deRandomProp;
    }
	
	/// <summary>
	/// A counter below heroL2M is Low, from heroL2M up to but not including heroM2H is Middle, and
	/// anything else is High. With thresholds 10 and 20, 9 is Low, 10 Middle and 20 High. The raw
	/// counter is returned as well.
	/// </summary>
	protected static  int HeroAttrActivity()
	{		
		int heroCounter = GetHeroAttrCounter();
		
		if ( heroCounter < GameData.dmsAttribute.heroL2M)
		{
            heroCurLevel = DecideLevel.eLow;
		}
		else if( heroCounter >= GameData.dmsAttribute.heroL2M && heroCounter < GameData.dmsAttribute.heroM2H)
		{
             heroCurLevel = DecideLevel.eMiddle;
		}
		else
		{
             heroCurLevel = DecideLevel.eHigh;
		}
		return heroCounter;
	}
	
	/// <summary>
	/// A pointValue of 0, passed or defaulted, makes the floor be recounted; any other value is
	/// used as given. A running point that lands exactly on 0 is therefore replaced by a fresh
	/// count.
	/// </summary>
	protected static int SceneActivity(int pointValue = 0)
	{
		int ret = pointValue;
		if (ret == 0)
		{
			ret = CalcSceneCounter();
		}
        if (ret < GameData.dmsAttribute.sceneL2M)
		{
             sceneCurLevel = DecideLevel.eLow;
		}
        else if (ret >= GameData.dmsAttribute.sceneL2M && ret < GameData.dmsAttribute.sceneM2H)
		{
             sceneCurLevel = DecideLevel.eMiddle;
		}
		else
		{
             sceneCurLevel = DecideLevel.eHigh;
		}
        return ret;
	}

    /// <summary>
    /// Steps run in a fixed order: add common monsters, turn close monsters remote, turn normal
    /// monsters elite, remove the temple, the palace and the weapon box, lower propMax, then remove
    /// the furnace and the shop. Each step adds its weight to the point and re-levels the floor,
    /// and the method returns as soon as PointMore2Fixed holds. Removing an element raises the
    /// point because CalcSceneCounter charges for every element present.
    /// </summary>
    protected static void UpgradeScene(int point)
    {
        int serial = 0;
        // These are the free slots below generalMonsterMax; if there are none, the loop is
        // skipped.
        int numGeneralMonster = GameData.dmsAttribute.generalMonsterMax - GameData.monsterList.Count;
        if (numGeneralMonster > 0)
        {
            for (int i = 0; i < numGeneralMonster; i++)
            {
                // Only a successful transform raises the point and the counters, but a failed one
                // still uses up one of the slots.
                if (MonsterFactory.TransformNewCommonMonster())
                {
                    GameData.g_FixedMonsterCount++;
                    point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1.0f));                    
                    serial++;
                }

                // Tested after every attempt, so a point already over the threshold ends the
                // method even when nothing was added.
                if (PointMore2Fixed(point))
                {
                    log += "Add "+serial.ToString()+" monsters \n";
                    return;
                }
            }
        }
        log += "Add "+serial.ToString()+" monsters \n";

        // upgrade monster and eilte monster
        serial = 0;
        for (int i = 0; i < GameData.monsterList.Count; i++)
        {
            // The remote cap is read again before each monster, so the loop stops as soon as
            // remoteMonsterList reaches remoteMonsterMax.
            if (GameData.remoteMonsterList.Count >= GameData.dmsAttribute.remoteMonsterMax)
                break;
            Monster obj = (Monster)GameData.monsterList[i];
            if (obj.rangeMode == AttackRange.eClose && MonsterFactory.RemoteMonsterTransform(ref obj))
            {
                obj.DisableInitLife();
                point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.eRemoteMonsterFix].CalculateWeight(1.0f));
                serial++;
            }
            if (PointMore2Fixed(point))
            {
                log += "Upgrade " + serial.ToString() + " monsters to remote monsters \n";
                return;
            }
        }
        log += "Upgrade " + serial.ToString() + " monsters to remote monsters \n";
        // upgrade monster and eilte monster
        serial = 0;
        // Starts from the current elite count and is raised locally on each upgrade, so the cap
        // holds without recounting the list.
        int eliteMax = GameData.GetEliteCount();
        for (int i = GameData.monsterList.Count-1; i >= 0; i--)
        {
            if (eliteMax >= GameData.dmsAttribute.eliteMonsterMax)
                break;
            Monster temp = (Monster)GameData.monsterList[i];
            if (temp.monsterLvlType == MonsterLevelType.eNormal)
            {
                // The return value is not checked; every normal monster reached here counts as one
                // upgrade and adds the elite weight.
                MonsterFactory.CommonActorTransform(ref temp);
                temp.DisableInitLife();
                point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.eEliteMonsterFix].CalculateWeight(1.0f));
                serial++;
                eliteMax++;
            }
            if (PointMore2Fixed(point))
            {
                log += "Upgrade " + serial.ToString() + " monsters to elite monsters \n";
                return;
            }
        }
        log += "Upgrade " + serial.ToString() + " monsters to elite monsters \n";
        // remove temple
        if (templeMaskGrid != null && GameData.curScene.templeProb != 1.0f)
        {
            templeMaskGrid.Destory();
            templeMaskGrid = null;
            point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.eTemple].CalculateWeight(1.0f));
            if (PointMore2Fixed(point))
            {
                log += "Remove Temple \n";
                return;
            }
        }
        // remove palace
        if (palaceMaskGrid != null && GameData.curScene.palaceProb != 1.0f)
        {
            palaceMaskGrid.Destory();
            palaceMaskGrid = null;
            point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.ePalace].CalculateWeight(1.0f));
            if (PointMore2Fixed(point))
            {
                log += "Remove Palace \n";
                return;
            }
        }
        // remove weapon box
        if (randomItemMaskGrid != null && GameData.curScene.randomItemProb != 1.0f)
        {
            randomItemMaskGrid.Destory();
            randomItemMaskGrid=null;
            point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.eRandomItem].CalculateWeight(1.0f));
            if(PointMore2Fixed(point))
            {
                log += "Remove Item \n";
                return;
            }
        }
        // downgrad prop max
        if (GameData.dmsAttribute.propMax > 0)
        {
            GameData.dmsAttribute.propMax -= 1;
            point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.eProp].CalculateWeight(1.0f));
            if (PointMore2Fixed(point))
            {
                log += "Downgrad Prop Max to " + GameData.dmsAttribute.propMax.ToString() + "\n";
                return;
            }
        }
        // remove furnace
        if (furnaceMaskGrid != null && GameData.curScene.furnaceProb != 1.0f)
        {
            furnaceMaskGrid.Destory();
            furnaceMaskGrid = null;
            point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.eFurnace].CalculateWeight(1.0f));
            if (PointMore2Fixed(point))
            {
                log += "Remove Furnace \n";
                return;
            }
        }
        // remove shop
        if (businessmanMaskGrid != null && GameData.curScene.businessmanProb != 1.0f)
        {
            businessmanMaskGrid.Destory();
            businessmanMaskGrid = null;
            point = SceneActivity(point + DMSWeightAttribute.weightMap[DMSWeightType.eBusinessman].CalculateWeight(1.0f));
            if (PointMore2Fixed(point))
            {
                log += "Remove Shop \n";
                return;
            }
        }
    }
    
	/// <summary>
	/// Returns false, so the logging guarded by it in DowngradeScene never runs, and an early stop
	/// there leaves that step out of the log.
	/// </summary>
	protected  static bool Refresh()
	{
        return false;
	}
    
    /// <summary>
    /// Mirrors UpgradeScene in the other direction. It removes normal close monsters, then elites,
    /// then non-elite remote monsters, then adds a furnace and a shop. Each step subtracts its
    /// weight and re-levels the floor, and the method returns once PointLess2Fixed holds.
    /// </summary>
    protected static void DowngradeScene(int point)
    {
        int serial = 0;
        for (int i = GameData.monsterList.Count - 1; i >= 0; i--)
        {
            // Removal stops once the monster count is at or below the floor's minAppear.
            if (GameData.curSceneMonster.minAppear >= GameData.monsterList.Count)
                break;
            Monster obj = (Monster)GameData.monsterList[i];            
            if (obj.monsterLvlType == MonsterLevelType.eNormal && obj.rangeMode != AttackRange.eRemote)
            {
                // A monster is removed only when a mask grid is found at its position; the grid is
                // destroyed and the monster leaves the list. Walking backwards keeps the indices
                // still to be visited valid after each removal.
                MaskGrid maskGrid = GridWork.GetMaskGrid(obj.MatrixPos);
                if (maskGrid != null)
                {
                    maskGrid.Destory();
                    GameData.monsterList.Remove(obj);
                    point = SceneActivity(point - DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1.0f));
                    serial++;
                }
            }
            if (PointLess2Fixed(point))
            {
                if(Refresh())
                {
                log += "Transter " + serial.ToString() + " monsters into sub scene \n";
                }
                return;
            }
        }
        log += "Transter " + serial.ToString() + " monsters into sub scene \n";
        serial = 0;
        // Unlike the first loop, this one is not bounded by minAppear.
        for (int i = GameData.monsterList.Count - 1; i >= 0; i--)
        {
            Monster obj = (Monster)GameData.monsterList[i];
            if(obj.monsterLvlType == MonsterLevelType.eElite)
            {
                MaskGrid maskGrid = GridWork.GetMaskGrid(obj.MatrixPos);
                if(maskGrid!=null)
                {
                    maskGrid.Destory();
                    GameData.monsterList.Remove(obj);
                    GameData.remoteMonsterList.Remove(obj);
                    // An elite's score is the general weight plus the elite bonus, and a remote
                    // elite's also the remote bonus, so all are subtracted.
                    point = SceneActivity(point - DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1.0f)-DMSWeightAttribute.weightMap[DMSWeightType.eEliteMonsterFix].CalculateWeight(1.0f)
                        - (obj.rangeMode == AttackRange.eRemote ? DMSWeightAttribute.weightMap[DMSWeightType.eRemoteMonsterFix].CalculateWeight(1.0f) : 0));
                    serial++;
                }
            }
            if (PointLess2Fixed(point))
            {
                if(Refresh())
                {
                log += "Transter " + serial.ToString() + " elite monsters into sub scene \n";
                }
                return;
            }
        }
        log += "Transter " + serial.ToString() + " elite monsters into sub scene \n";
        serial = 0; ;
        // Walks remoteMonsterList and skips elites, since the loop above already removed them.
        for (int i = GameData.remoteMonsterList.Count - 1; i >= 0; i--)
        {
            Monster temp = GameData.remoteMonsterList[i];
            if (temp.rangeMode == AttackRange.eRemote && temp.monsterLvlType != MonsterLevelType.eElite)
            {
                MaskGrid maskGrid = GridWork.GetMaskGrid(temp.MatrixPos);
                if (maskGrid != null)
                {
                    maskGrid.Destory();
                    GameData.monsterList.Remove(temp);
                    GameData.remoteMonsterList.Remove(temp);
                    point = SceneActivity(point - DMSWeightAttribute.weightMap[DMSWeightType.eGeneralMonster].CalculateWeight(1.0f) - DMSWeightAttribute.weightMap[DMSWeightType.eRemoteMonsterFix].CalculateWeight(1.0f));
                    serial++;
                }
            }
            if (PointLess2Fixed(point))
            {
                if(Refresh())
                {
                log += "Transter " + serial.ToString() + " remote monsters into sub scene \n";
                }
                return;
            }

        }
        log += "Transter " + serial.ToString() + " remote monsters into sub scene \n";
        
        // Its result is discarded here.
        Refresh();
        // transform Furnace
        if (furnaceMaskGrid == null && GameData.curScene.furnaceProb != 0.0f)
        {
             ElementsFactory.GenerateFurnace(1.0f);
             point = SceneActivity(point - DMSWeightAttribute.weightMap[DMSWeightType.eFurnace].CalculateWeight(1.0f));
             if (PointLess2Fixed(point))
             {
                 log += "Add Furnace \n";
                 return;
             }
        }
        // transform bussinessMan
        if (businessmanMaskGrid == null && GameData.curScene.businessmanProb != 0.0f)
        {
             ElementsFactory.GenerateBusinessman(1.0f);
             point = SceneActivity(point - DMSWeightAttribute.weightMap[DMSWeightType.eBusinessman].CalculateWeight(1.0f));
             if (PointLess2Fixed(point))
             {
                 log += "Add Shop \n";
                 return;
             }
        }      
    }

	/// <summary>
	/// The int point is compared with the float sum. With weightDrops 0 and fixed_value 12.5, a
	/// point of 13 passes and 12 does not.
	/// </summary>
	protected  static bool PointMore2Fixed(int point)
	{
		if (point >= weightDrops + fixed_value)
		{	
			return true;
		}
		return false;	
	}
	
	/// <summary>
	/// Both this test and PointMore2Fixed are inclusive, so a point exactly at the threshold
	/// satisfies both.
	/// </summary>
	protected static bool PointLess2Fixed(int point)
	{
		if(point <= weightDrops + fixed_value)
		{	
			return true;
		}
		return false;
	}
	
	protected static bool SceneAtHeroLevel()
	{
		if (heroCurLevel == sceneCurLevel)
		{
			return true;
		}
		return false;
	}
    
    /// <summary>
    /// Needs an active object named dmsTips with a UILabel; GameObject.Find returns null otherwise.
    /// </summary>
    public static void SetLogTips(string msg)
    {
        
        GameObject logObj = GameObject.Find("dmsTips");
        UILabel tipLbl = logObj.GetComponent<UILabel>();
        tipLbl.text = msg;
    }

	protected static void DynamicAdjusting(int point)
	{
        // A positive diff, the hero ranked above the floor, makes the floor harder. Any other diff
        // goes to the downgrade branch, though Implement calls this only when the levels differ.
        int diff = (int)heroCurLevel - (int)sceneCurLevel;
        DMSTransTemplete T = DMSTransTemplete.GetTemplete();
		if (diff > 0)
		{
			log += "Upgrade \n";
            // Each hero/floor pair takes its own template value, e.g. hero Middle against floor
            // Low uses M2L.
            if ( heroCurLevel == DecideLevel.eMiddle && sceneCurLevel == DecideLevel.eLow )
			{
				fixed_value = T.M2L;
			}
            else if (heroCurLevel == DecideLevel.eHigh && sceneCurLevel == DecideLevel.eMiddle)
			{
				fixed_value = T.H2M;
			}
            else if(heroCurLevel == DecideLevel.eHigh && sceneCurLevel == DecideLevel.eLow)
			{
				fixed_value = T.H2L;
			}
			UpgradeScene(point);
            SetLogTips("Level Upgrade");
		} 
		else 
		{
			log += "Downgrade \n";
            // The three pairs where the floor ranks above the hero, each with its own template
            // value.
            if (heroCurLevel == DecideLevel.eLow && sceneCurLevel == DecideLevel.eMiddle)
			{
				fixed_value = T.L2M;
			}
			else if(heroCurLevel == DecideLevel.eLow && sceneCurLevel == DecideLevel.eHigh)
			{
				fixed_value = T.L2H;
			}
            else if (heroCurLevel == DecideLevel.eMiddle && sceneCurLevel == DecideLevel.eHigh)
            {
                fixed_value = T.M2H;
            }
            DowngradeScene(point);
            SetLogTips("Level Downgrade");
		}
	}
    #endregion
	#region Static Stuff
	
	/// <summary>
	/// Places the floor's events: a challenge sub-scene, keys, the hint, a god, an event NPC, a
	/// treasure box and the temple.
	/// </summary>
	protected static void GenerateEvent()
	{
        // A challenge sub-scene is tried only when there is no special scene, and a successful one
        // counts as one key.
        if (SpecialSceneManager.curSpecialScene == null && SubSceneManager.InitCurSubScene())
        {
            GameData.m_HaveChallenge = true;
            deRandomKey++;
        }
   	
        // compute key probability
        if (GameData.curScene.keyProb == 1.0f || GameData.curScene.keyProb == 0.0f)
        {
            sceneKeyProb = GameData.curScene.keyProb;
        }
        else
        {
            sceneKeyProb = (float)GameData.dmsAttribute.keyProb;
        }
        // generate key
        if ( CommonUtils.IsHit(sceneKeyProb) )
        {
            deRandomKey++;
            // lock the box
            GameData.curPortal.isLocked = true;
        }
        // The keys counted above are carried by monsters of the floor.
        ElementsFactory.GenerateKeys();

        // Overwrites the global drop rate with the DMS mana drop probability on every floor.
        GameMacro.PROPS_DROP_RATE = GameData.dmsAttribute.manaDropProb;

        // Looked up for the current task; a hint is placed only when one exists.
        GameData.curHint = HintAttribute.GetByLevel(GameData.GetCurrentTask());
        if (GameData.curHint != null)
        {
            ElementsFactory.GenerateHint();
        }
        
        ElementsFactory.GenerateGod(GameData.dmsAttribute.godProb, false);
        ElementsFactory.GenerateEventNpc(false);
        ElementsFactory.GenerateTreasureBox();

        // temple: the floor's own probability when it is sure (1) or never (0), else the DMS one,
        // as for the key
        float templeProb = GameData.curScene.templeProb;
        if (templeProb != 1.0f && templeProb != 0.0f)
        {
            templeProb = GameData.dmsAttribute.templeProb;
        }
        ElementsFactory.GenerateTemple(templeProb);
    }
    
	
	/// <summary>
	/// Prepares the interactive pool and pre-generates one entry at each grid position returned for
	/// exclusive occupancy.
	/// </summary>
	public static void MonsterFactoryReady() 
	{
       InteractivePool.InitInteractivePool();

       List<Vector2> monsterPosList = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
        foreach (Vector2 obj in monsterPosList)
        {
            InteractivePool.PreGenerate(obj);
        }
		
	}
	#endregion
	
	#region Public Functions
	
	/// <summary>
	/// Writes the log as a CSV file, a row a line, beside the statistics' files (DataStatistics).
	/// </summary>
	public static void WriteCsv()
	{
		// Each call writes a new file under persistentDataPath, named to the second; a second call
		// within the same second overwrites the first.
		string dirPath = Application.persistentDataPath + "/Xml_work";
		System.IO.Directory.CreateDirectory(dirPath);
		System.IO.File.WriteAllText(dirPath + "/DMSystem_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv", log);
	}

	/// <summary>
	/// Builds the floor in order: game mode and special scene, monsters, events, then, for a fresh
	/// floor, dynamic adjustment and pre-generation.
	/// </summary>
	public static void Implement()
	{
        // Without DMS attributes, a current scene and the weight map, nothing is done and the log
        // keeps its previous content.
        if (GameData.dmsAttribute == null || GameData.curScene == null || DMSWeightAttribute.weightMap == null)
            return;

        // Per-floor counters are cleared before anything is generated.
        log = string.Empty;
        PropPool.propRatioAdd = 0;
		deRandomKey= 0;
		
		if (!GameData.didRestore) 
		{
			GameStashInfo stash = null;
			// Returns an empty string when no stash is saved, which skips the conversion below.
			string stashStr = PlayerPrefs.GetString("GameStash");

            if (stashStr.Length > 0)
                stash = XmlWork.Convert2Obj<GameStashInfo>(stashStr);

            // Only a mode other than eNormal is taken from the stash; otherwise the current mode
            // stands.
            if (stash != null && stash.gameMode != GameMode.eNormal)
            {
                GameData.gameMode = stash.gameMode;
            }
        }
        
        if (!GameData.didRestore)
        {
            SpecialSceneManager.PreGenerate(false);

            #region Generating Death Counter Scene
            // 如果沒有特殊情境，且目前處於不滅玩法時，我們另外產生黑暗領域來補償這種限制
            if (SpecialSceneManager.curSpecialScene == null && GameData.gameMode == GameMode.eDownthrow)
            {
                SkillBaseAttribute skillBaseObj = new SkillBaseAttribute();
                skillBaseObj.round = 999;
                skillBaseObj.mpCost = 0;
                DisappearinglScene downGameSceneObj = new DisappearinglScene();
                downGameSceneObj.SetSkillAttr(skillBaseObj);
                downGameSceneObj.SetCoder(Hero.GetInstance());
                downGameSceneObj.SetTarget(Hero.GetInstance());
            }
            #endregion
        }
        
        
        // Only the witch special scene uses the special workshop initialisation; all other floors
        // take the task's monster distribution.
        if( SpecialSceneManager.curSpecialScene == null || SpecialSceneManager.curSpecialScene.type != SpecialSceneType.eWitch )
        {
		MonsterDistributionAttribute.GetByLevel(GameData.GetCurrentTask());
        MonsterFactory.InitGalGeneralMonsters();
        }
        else
        {
            MonsterFactory.InitGalGeneralMonstersBySpecialWorkshop();
        }
        
        // Records the monster count before adjustment; UpgradeScene raises it by one for each
        // monster it adds.
        GameData.g_FixedMonsterCount = GameData.monsterList.Count;
				
		// Runs even on a restored floor, unlike the adjustment below.
		GenerateEvent();
			
		if (!GameData.didRestore) 
		{
			// The floor's dynamic adjustment: the hero's level against the floor's, then the floor
			// goes up or down from the point it reached. A boss floor has no mask map to adjust.
			if (!MonsterFactory.hasBossMonster)
			{
				// Both calls set the levels SceneAtHeroLevel compares, and SceneActivity with no
				// argument counts the floor from scratch.
				HeroAttrActivity();
				int point = SceneActivity();
				if (!SceneAtHeroLevel())
				{
					DynamicAdjusting(point);
				}
			}
			MonsterFactoryReady();
			
			NpcManager.PreGenerate();
		}
			
	}
	#endregion
    
}
