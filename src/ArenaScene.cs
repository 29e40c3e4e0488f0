/*
 * Runs the arena level. It builds a tile grid with one sub-scene gate and no masks or portal, then
 * spawns random monsters. Once the sub-scene count falls to the special ones, it pays the reward
 * for the current arena level and stores the next level for the user. Start reads that level and
 * prepares the grid state before InitGrids, and Update checks for the cleared wave each frame
 * through CheckArenaBastion. Static helpers give other code the wave state and a gold deposit
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaScene : SceneBase<ArenaScene>
{
    /// <summary>
    /// Set when the wave is first cleared, so the reward and the level increase happen once per
    /// scene instance, not on every later frame.
    /// </summary>
    protected bool isUpdated = false;

    /// <summary>
    /// Arena level from 1 up to ArenaAttribute.GetMaxLevel. Start reads it from the user record,
    /// and it is written back after each reward.
    /// </summary>
    protected int curLvl = 1;
    
    // Paid for one death in the arena: the hero's revival there spends it.
    public static bool isPayDeposit = false;

    protected override void InitGrids()
    {
        Vector2 entryMatrixPos = GetEntryGridPos();

        // The entry cell goes in as the portal argument and (-1, -1) as the entry. So
        // GameData.portalPoint is set to the entry cell, and the eight cells around it are marked
        // on the route.
        SetCurrentRoute(new Vector2(-1, -1), entryMatrixPos);

        GameObject maskObject = Resources.Load(GameData.GetBattlePath("mask_new"), typeof(GameObject)) as GameObject;
        GameObject mapNode = GameData.GetSceneElement("battleLayer0");
        GameObject maskNode = GameData.GetSceneElement("battleLayer1");
        GameObject portalGridNode = GameData.GetSceneElement("battleLayer2");
        
        for (int row = 0; row < GameMacro.rows; row++)
        {
            for (int col = GameData.GetMapGridRowOffset(row), max = GameData.GetMapGridCols(row); col < max; col++)
            {
                CreateGrid(mapNode, new Vector2(row, col));
                
                // Only the entry cell gets a gate. Every other cell is listed in
                // GameData.allPropsMatrixPos, and the entry cell is left out of that list.
                if ((int)entryMatrixPos.x == row && (int)entryMatrixPos.y == col)
                {
                    //EntryGrid
                    ElementsFactory.GenerateSubSceneGate(
                        MaskGridBindType.eMainScene, 
                        MaskGrid.MatrixFit(row, col, 0),
                        SceneType.eSubArena);
                }
                else
                {
                    GameData.allPropsMatrixPos.Add(new Vector2(row, col));
                }

            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
        Singleton2Mono<ArenaScene>.SetIntance(this);
        // GameObject.Find returns null when no active object is named mask, hence the check.
        GameObject maskOutSideTatget = GameObject.Find("mask");
        if (maskOutSideTatget != null)
        {
            maskOutSideTatget.SetActive(false);
        }
    }

    protected override void Start()
    {
        base.Start();

        // Must be read before CheckArenaBastion first fires, because the reward case is chosen
        // from this value.
        curLvl = UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.uuid).curArenaLvl;

        GridWork.Initialize();
        GameMacro.SetGridSize(5, 5);
        GridBase.ResetOccupancyMaskGrids();
        GameData.InitIsSkullInfo();
        MaskControl.instance.ResetEx(true);
        // Loads the map atlas that CreateGrid assigns to each tile, so it has to come before
        // InitGrids.
        InitMapIconCollection();

        InitGrids();

        // IsWave compares the returned count against the special sub-scene count.
        SubSceneManager._cntSubScene = MonsterFactory.InitRandomGeneralMonsters(true);
        MaskControl.instance.OpenAllMask();
    }

    protected override void Update()
    {
        base.Update();
        CheckArenaBastion();
    }

    protected override bool IsMapComplete()
    {
        return base.IsMapComplete();
    }

    protected void CheckArenaBastion()
    {
        // Example: with curLvl 3 and a max level of 7, clearing the wave grants one magic
        // treasure, then curLvl becomes 4 and is saved. At curLvl 7 the level stays 7.
        if (ArenaScene.IsWave() && !isUpdated && Hero.GetInstance() != null && Hero.GetInstance().state != ActorState.eDied)
        {
            isUpdated = true;
            UpdateLvl();
            int maxLvl = ArenaAttribute.GetMaxLevel();
            if (curLvl >= maxLvl)
            {
                curLvl = maxLvl;
            }
            else
            {
                curLvl++;
            }
            UserPlayInfoAttribute.UpdateCurrentArenaLvl(GameData.uuid, curLvl);
        }
    }

    protected void PickRandomRS(SceneStarType starType, int count = 1)
    {
        // Integer Random.Range excludes its upper bound, so the sub type is 1 to 4.
        int subType = UnityEngine.Random.Range(1, 5);
        Hero.GetInstance().PickProp(starType, (SceneStarSubType)subType, count);
    }

    protected void PickRandomTreasure(EquipQuality equipQuality, int count = 1)
    {
        List<EquipAttribute> lst = TreasureManager.GetRandomList(equipQuality, count);
        if (lst != null)
        {
            foreach (EquipAttribute ec in lst)
            {
                Hero.GetInstance().PickProp(ec);
            }
        }
    }

    protected void UpdateLvl()
    {
        // Levels outside 1 to 7 match no case and give nothing.
        switch (curLvl)
        {
            case 1:
                Hero.GetInstance().ChangeGoldCoins(400);
                break;
            case 2:
                PickRandomRS(SceneStarType.eCopper, 1);
                break;
            case 3:
                PickRandomTreasure(EquipQuality.eMagic, 1);
                break;
            case 4:
                PickRandomRS(SceneStarType.eSilver, 1);
                break;
            case 5:
                PickRandomTreasure(EquipQuality.eRare, 1);
                break;
            case 6:
                PickRandomRS(SceneStarType.eGold, 1);
                break;
            case 7:
                PickRandomTreasure(EquipQuality.eMagic, 1);
                PickRandomTreasure(EquipQuality.eRare, 1);
                break;

        }
    }

    public static bool IsWave()
    {
        // True once the remaining sub-scene count equals the special count, for example 3 in total
        // with 3 special.
        return (SubSceneManager._cntSubScene - SubSceneManager._cntSpecialSubScene == 0);
    }

    public static bool IsAllEnd()
    {
        // True when the non-special sub-scene count equals the size of GameData.arenaMonsterList.
        // For example, 5 in total with 1 special and 4 listed monsters gives true.
        return (SubSceneManager._cntSubScene - SubSceneManager._cntSpecialSubScene - GameData.arenaMonsterList.Count==0);
    }
    
    public static void PayDeposit(int deposit)
    {
        // The flag is set only when ChangeGoldCoins reports success, and nothing in this class
        // clears it.
        if (Hero.GetInstance().ChangeGoldCoins(-1 * deposit))
        {
            isPayDeposit = true;
        }
    }
    
    public static bool IsPayDeposit()
    {
        return isPayDeposit;
    }
}
