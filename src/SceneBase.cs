/*
 * Base for grid battle scenes, with one singleton per scene type T. InitGrids picks a random entry
 * cell and a portal cell drawn away from it, and records both and their route in GameData. It then
 * lays a tile and a mask on every cell, binds the portal to its mask and unblocks the entry. Start
 * resolves the battle layer transforms. Update handles debug and cheat keys in non-player builds
 * plus the gameplay shortcuts, and OnGUI draws the tool buttons and the log panel that those keys
 * toggle. Subclasses override the virtual steps to change the layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneBase<T> : Singleton2Mono<T>
{
    public UISprite mapBg;
    public Loading loading;

    public Transform battleLayer0;
    public Transform battleLayer1;
    public Transform battleLayer2;
    public Transform battleLayer21;
    public Transform battleLayer4;

    public int mapNumber = 1;
    /// <summary>
    /// One bool[] per row, indexed by column, where true marks a cell on the current route.
    /// SetCurrentRoute fills it and shares the same list through GameData.gridList.
    /// </summary>
    protected ArrayList gridList = new ArrayList();
    protected MaskGrid entryGrid;

    protected UIAtlas mapCollectionData;

    protected bool isShowToolGui;
    /// <summary>
    /// Static in a generic class, so each closed type such as SceneBase&lt;ArenaScene&gt; keeps its
    /// own flag.
    /// </summary>
    protected static bool isShowDebugGui;

    /// <summary>
    /// Prop index used by the F9 debug keys. It is static, so it carries over between scene
    /// instances of one type.
    /// </summary>
    static protected int propIndex = 1;

    /// <summary>
    /// 获得起始格子矩阵坐标。
    /// </summary>
    /// <returns></returns>
    protected virtual Vector2 GetEntryGridPos()
    {
        int row = Random.Range(0, GameMacro.rows);//列
        // Integer Random.Range excludes the upper bound, so the column runs from the row's offset
        // up to its last valid column.
        int col = Random.Range(GameData.GetMapGridRowOffset(row), GameData.GetMapGridCols(row)); //行

        Vector2 entryMatrixPos = new Vector2(row, col);

        // Marks the cell as occupied alone, so later placement that reads the occupancy grid skips
        // it.
        GridBase.SetOccupancyGrid(entryMatrixPos, GridOccupancyType.eOccupancyAlone);

        GameData.entryMatrixPos = entryMatrixPos;
        return entryMatrixPos;
    }
    /// <summary>
    /// 获得出口格子矩阵坐标。
    /// </summary>
    protected virtual Vector2 GetPortalGridPos(Vector2 entryMatrixPos)
    {
        int row = 0;
        int col = 0; 
        // Half the row count, rounded down. The portal row is drawn below entry.x minus this value
        // when that is positive, otherwise from entry.x plus this value up to the last row. The
        // column is drawn the same way.
        int minDis = GameMacro.rows / 2;

        if ((entryMatrixPos.x - minDis) > 0)
        {
            row = Random.Range(0, (int)(entryMatrixPos.x - minDis));
        }
        else
        {
            // Example with 6 rows, so minDis is 3. Entry row 5 gives row 0 or 1, and entry row 1
            // gives 4 or 5. Entry row 3 gives Range(6, 6), which Unity returns as 6, and the clamp
            // below lowers it to 5.
            row = Random.Range((int)(entryMatrixPos.x + minDis), GameMacro.rows);
        }
        if ((entryMatrixPos.y - minDis) > 0)
        {
            col = Random.Range(GameData.GetMapGridRowOffset(row), (int)(entryMatrixPos.y - minDis));
        }
        else
        {
            // The upper bound here is the column count of the chosen portal row, not of the
            // entry's row.
            col = Random.Range((int)(entryMatrixPos.y + minDis), GameData.GetMapGridCols(row));
        }
        if (row >= GameMacro.rows)
        {
            row = GameMacro.rows - 1;
        }
        // Columns are clamped against GameMacro.columns, not against the row's own column count.
        if (col >= GameMacro.columns)
        {
            col = GameMacro.columns - 1;
        }
        Vector2 portalRandomMatrixPos = new Vector2(row, col);

        // Same occupancy marking and GameData record as the entry, so later placement avoids the
        // portal cell.
        GridBase.SetOccupancyGrid(portalRandomMatrixPos, GridOccupancyType.eOccupancyAlone);
        GameData.portalPoint = portalRandomMatrixPos;

        return portalRandomMatrixPos;
    }

    /// <summary>
    /// Builds the route table: a new all-false bool[] per row, true at the portal and entry cells,
    /// and true on the in-map neighbours of the last cell set. Either argument may be (-1, -1) to
    /// skip it. The neighbours then surround the entry if it was given, else the portal, or (0, 0)
    /// if neither was given.
    /// </summary>
    protected virtual void SetCurrentRoute(Vector2 entryMatrixPos, Vector2 portalPos)
    {
        for (int i = 0; i < GameMacro.rows; i++)
        {
            // Each array has GetMapGridCols(i) slots and is indexed by raw column, so slots below
            // the row offset stay false.
            gridList.Add(new bool[GameData.GetMapGridCols(i)]);
        }

        int row = 0;
        int col = 0;
        if (!portalPos.Equals(new Vector2(-1, -1)))
        {
            row = (int)portalPos.x;
            col = (int)portalPos.y;
            GameData.portalPoint = portalPos;
            bool[] p = (bool[])gridList[row];
            p[col] = true;
        }

        if (!entryMatrixPos.Equals(new Vector2(-1, -1)))
        {
            row = (int)entryMatrixPos.x;
            col = (int)entryMatrixPos.y;
            GameData.entryMatrixPos = entryMatrixPos;
            bool[] e = (bool[])gridList[row];
            e[col] = true;
        }

        // row and col still hold the entry cell if one was given, otherwise the portal cell.
        for (int i = 0; i < GameMacro.eightDirections.GetLength(0); i++)
        {
            int row2 = row + GameMacro.eightDirections[i, 0];
            int col2 = col + GameMacro.eightDirections[i, 1];
            // Skips neighbours outside the grid or left of their row's offset, such as any
            // neighbour of row 0 where row2 is -1.
            if (row2 >= 0 && row2 < GameMacro.rows
                && col2 >= GameData.GetMapGridRowOffset(row2) && col2 < GameData.GetMapGridCols(row2))
            {
                bool[] p2 = (bool[])gridList[row2];
                p2[col2] = true;
            }
        }

        // GameData receives this same list object, not a copy.
        GameData.gridList = gridList;
    }

    protected virtual void InitMapIconCollection()
    {
        GameObject collectionObject = Resources.Load(GameData.MapName(mapNumber)) as GameObject;
        mapCollectionData = collectionObject.GetComponent<UIAtlas>();
        mapBg.atlas = mapCollectionData;
        // D3 pads to three digits, so with mapNumber 1 the sprite is map_001_bg.
        mapBg.spriteName = "map_" + string.Format("{0:D3}", mapNumber) + "_bg";
    }

    protected virtual void CreateTile(MaskGrid maskGridCom, GameObject parent, Vector2 matrixPos)
    {
        // Tutorial scenes get no portal object, so the mask at that cell stays unbound.
        if (GameData.curSceneType == SceneType.eTutorial)
        {
            return;
        }

        GameObject portalObject = Resources.Load(GameData.GetBattlePath("portal"), typeof(GameObject)) as GameObject;
        int row = (int)matrixPos.x;
        int col = (int)matrixPos.y;

        GameObject portal = Instantiate(portalObject) as GameObject;
        portal.name = "portal_" + row.ToString() + col.ToString();
        portal.transform.parent = parent.transform;
        portal.transform.localPosition = MaskGrid.MatrixFit(row, col, 0);
        portal.transform.localScale = Vector3.one;

        // A portal under a mask starts hidden and is stored on that mask as its bound door.
        if (maskGridCom != null)
        {
            portal.SetActive(false);
            maskGridCom.bindObject = portal;
            maskGridCom.bindType = MaskGridBindType.eDoor;
        }
        Portal portalCom = Portal.GetScriptComponent(portal);
        if (portalCom)
        {
            portalCom.matrixPos = matrixPos;

            portalCom.SetType(DoorType.eExit);

            // Both statics point at the most recently created portal, and InitGrids creates at
            // most one per call.
            PortalEyeSkill.portal = maskGridCom;
            GameData.curPortal = portalCom;
        }
    }

    protected virtual void CreateGrid(GameObject parent, Vector2 matrixPos)
    {
        GameObject gridTileObject = Resources.Load(GameData.GetBattlePath("grid"), typeof(GameObject)) as GameObject;
        int row = (int)matrixPos.x;
        int col = (int)matrixPos.y;

        GameObject gridTile = Instantiate(gridTileObject) as GameObject;
        gridTile.name = "grid_" + row.ToString() + col.ToString();
        gridTile.transform.parent = parent.transform;
        gridTile.transform.localPosition = MaskGrid.MatrixFit(row, col, 0);
        gridTile.transform.localScale = Vector3.one;

        UISprite gridSprite = gridTile.GetComponent<UISprite>();
        gridSprite.atlas = mapCollectionData;
        // Depth equals the row, so tiles in later rows get a higher NGUI depth and draw over
        // earlier rows.
        gridSprite.depth = row ;
        if (gridSprite != null)
        {
            // Random.Range(1, 12) picks a variant from 1 to 11, giving names such as
            // map_001_opened_007.
            string spriteName = "map_" + string.Format("{0:D3}", mapNumber) +"_opened_" + string.Format("{0:D3}", Random.Range(1, 12));
            gridSprite.spriteName = spriteName;
        }

        TileGrid tileGridCom = gridTile.GetComponent<TileGrid>();
        if (tileGridCom != null)
        {
            tileGridCom.MatrixPos = matrixPos;
        }
    }

    protected virtual void InitGrids()
    {
        Vector2 entryMatrixPos = GetEntryGridPos();
        Vector2 portalMatrixPos = Vector2.zero;
        if (GameData.curSceneType == SceneType.eTutorial)
        {
            // The tutorial uses a fixed portal cell and skips GetPortalGridPos, so that cell is
            // not marked in the occupancy grid.
            portalMatrixPos = new Vector2(3, 4);
        }
        else
        {
            portalMatrixPos = GetPortalGridPos(entryMatrixPos);
        }

        SetCurrentRoute(entryMatrixPos, portalMatrixPos);

        GameObject maskObject = Resources.Load(GameData.GetBattlePath("mask_new"), typeof(GameObject)) as GameObject;
        GameObject mapNode = GameData.GetSceneElement("battleLayer0");
        GameObject maskNode = GameData.GetSceneElement("battleLayer1");
        GameObject portalGridNode = GameData.GetSceneElement("battleLayer2");

        // Cleared so that a repeated call does not keep a mask from an earlier grid.
        entryGrid = null;

        List<MaskGrid> list = new List<MaskGrid>();
        for (int row = 0; row < GameMacro.rows; row++)
        {
            for (int col = GameData.GetMapGridRowOffset(row), max = GameData.GetMapGridCols(row); col < max; col++)
            {
                CreateGrid(mapNode, new Vector2(row, col));

                GameObject mask = Instantiate(maskObject) as GameObject;
                mask.name = "mask_" + row.ToString() + col.ToString();
                mask.transform.parent = maskNode.transform;
                mask.transform.localPosition = MaskGrid.MatrixFit(row, col, 0);
                mask.transform.localScale = Vector3.one;

                MaskGrid mgCom = MaskGrid.GetScriptComponent(mask);
                // Added before the null check, so the list holds one entry per cell in row-major
                // order, with null where the prefab lacks MaskGrid.
                list.Add(mgCom);
                if (mgCom)
                {
                    mgCom.MatrixPos = new Vector2(row, col);
                    mgCom.gridState = GridState.eMask;
                    // The entry check comes first, so if the portal fell on the entry cell no
                    // portal would be created.
                    if ((int)entryMatrixPos.x == row && (int)entryMatrixPos.y == col)
                    {
                        entryGrid = mgCom;
                    }
                    else if ((int)portalMatrixPos.x == row && (int)portalMatrixPos.y == col)
                    {
                        CreateTile(mgCom, portalGridNode, new Vector2(row, col));
                    }
                }
            }
        }
        GameData.maskGridList = list;
        if (entryGrid)
        {
            // Only the entry cell leaves the masked state here; every other mask stays eMask. The
            // new state is then passed to ChangeGameStateForBlockGrid on that mask.
            entryGrid.gridState = GridState.eUnblock;
            entryGrid.ChangeGameStateForBlockGrid(entryGrid.gridState);
            GameData.allPropsMatrixPos.Add(entryGrid.MatrixPos);
        }
    }

    protected virtual void Awake()
    {
        // Publishes the inspector-set loading object to GameData as soon as the scene object
        // wakes.
        GameData.loading = loading;
    }
    protected virtual void Start()
    {
        // GameObject.Find returns null for a missing or inactive object, and the .transform access
        // then throws. So all five layer objects must exist and be active.
        battleLayer0 = GameObject.Find("battleLayer0").transform;
        battleLayer1 = GameObject.Find("battleLayer1").transform;
        battleLayer2 = GameObject.Find("battleLayer2").transform;
        battleLayer21 = GameObject.Find("battleLayer21").transform;
        battleLayer4 = GameObject.Find("battleLayer4_Camera").transform;
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        // Fetched once for the key handlers below. Only the F10, F11 and F4 block tests it for
        // null.
        Hero hero = Hero.GetInstance();

        // Player builds return here, before any key handling, ShortcutsTriggers included.
        if (DevelopmentInfo.buildType == BuildType.ePlayer)
            return;

        // F3, F5, F6 and F7 come before the build filter below, so they act in every build except
        // ePlayer.
        if (Input.GetKeyDown(KeyCode.F3))
        {
            Hero.GetInstance().ChangeGoldCoins(1000);
            Hero.GetInstance().AlterMagicArray(1);
            UserStarsAttribute.ResetStars(99);
        }
        if (Input.GetKeyDown(KeyCode.F5))
        {
            hero.PickProp(GameData.propMap[PropType.eFlyCutter], true);
        }
        if (Input.GetKeyDown(KeyCode.F6))
        {
            hero.PickProp(GameData.propMap[PropType.eExcalibur], true);
        }
        if (Input.GetKeyDown(KeyCode.F7))
        {
            hero.RestoreHp(1f);
        }

        //disable cheat in formal; the gameplay hotkeys still work
        if (DevelopmentInfo.buildType == BuildType.eIndiecade ||
            DevelopmentInfo.buildType == BuildType.ePlayer ||
            DevelopmentInfo.buildType == BuildType.eGameConnection||
            DevelopmentInfo.buildType == BuildType.eIGF)
        {
            // For these builds only the gameplay shortcuts run after the keys above.
            ShortcutsTriggers();
            return;
        }

        //模式控制: 杀戮模式、崇拜模式 现在作为cheat
        if(hero != null)
        {
            if (Input.GetKeyDown(KeyCode.F10))
            {
                if (hero.isKillerMode)
                {
                    hero.isKillerMode = false;
                }
                else
                {
                    hero.isKillerMode = true;
                }
                // Both mode keys set this statistics flag to true, and nothing here sets it back.
                DataStatistics.data.isGodMode = true;

            }
            if (Input.GetKeyDown(KeyCode.F11))
            {
                if (hero.isGodMode)
                {
                    hero.isGodMode = false;
                }
                else
                {
                    hero.isGodMode = true;
                }
                DataStatistics.data.isGodMode = true;
            }

            if (Input.GetKeyDown(KeyCode.F4))
            {
                // Three star types times four sub types gives twelve grants of one star each.
                for (int i = 1; i <= 3; ++i)
                {
                    for (int j = 1; j <= 4; ++j)
                    {
                        RuneStoneManager.GainStarBySubType((SceneStarType)i, (SceneStarSubType)j, 1);
                    }
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.F1))
        {
            isShowToolGui = !isShowToolGui;
        }

        //Debug
        if (Input.GetKeyDown(KeyCode.F2))
        {
            SceneBase<T>.isShowDebugGui = !SceneBase<T>.isShowDebugGui;
        }

        //传送
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (GameData.curSceneType != SceneType.eMain)
            {
                // Switches to the main scene first when elsewhere, then starts a dungeon for the
                // next task. Ctrl+Up below does the same for the previous task.
                GameData.SwitchScene(SceneType.eMain);
            }
            DiabloScene.StartRandomDungeon(GameData.GetCurrentTask() + 1);
        }

        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (GameData.curSceneType != SceneType.eMain)
            {
                GameData.SwitchScene(SceneType.eMain);
            }
            DiabloScene.StartRandomDungeon(GameData.GetCurrentTask() - 1);
        }

        //地图事件几率
        if (Input.GetKeyDown(KeyCode.RightArrow) && GameData.eventList.Count > 0)
        {
            EventAttribute e = GameData.eventList[0];
            // An event whose rate is exactly 1 stays at the head of the list, so further presses
            // do nothing until something else removes it.
            if (e.triggerRate != 1f)
            {
                EventDispatcher.ClampEvent(e, 1);
                GameData.eventList.Remove(e);
            }
        }

        //配方技能商店
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.F8))
        {
            BackpackSkillShopPanel.isInited = false;
            BackpackInit.Instance.Show(BackpackType.eSkillShop, true);
        }

        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.F8))
        {
            BackpackInit.Instance.Show(BackpackType.eTatoo, true);
        }

        //道具商店
        if (Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.F8))
        {
            BackpackSkillShopPanel.isInited = false;
            BackpackInit.Instance.Show(BackpackType.ePropShop, true);
        }

        //装备商店
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.F8))
        {
            // Ctrl+Shift+F8 also passes the Ctrl+F8 and Shift+F8 tests above. So the skill shop,
            // the tattoo panel and the equipment shop are shown in turn in one frame, with the
            // equipment shop last.
            BackpackEquipShopPanel.isInitialed = false;
            BackpackInit.Instance.Show(BackpackType.eEquipShop, true);
        }
        //刷新道具
        
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.F9))
        {
            // The plain F9 test below also fires in the same frame. So Ctrl+F9 with propIndex 1
            // raises it to 2 and generates prop 2, while Shift+F9 lowers it first. propIndex has
            // no bounds here.
            propIndex++; 
        }
        
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.F9))
        {
            propIndex--; 
        }
        
        if (Input.GetKeyDown(KeyCode.F9))
        {
            PropPool.ForceGenerateProp(propIndex);
        }
        if (Input.GetKeyDown(KeyCode.F12))
        {
            Hero.GetInstance().GetSkillPoint();
        }
        
        // GetKey stays true while the key is held, so this grants stars every frame, not once per
        // press.
        if (Input.GetKey(KeyCode.A))
        {
            RuneStoneManager.GainStarBySubType(SceneStarType.eGold, SceneStarSubType.eTypeI, 1);
            RuneStoneManager.GainStarRandom(1);
        }

        // Runs last in debug builds, after all the cheat keys.
        ShortcutsTriggers();
    }

    /// <summary>
    /// 快捷键
    /// </summary>
    public static void ShortcutsTriggers()
    {
        //“宝物”菜单快捷键
        if (Input.GetKeyDown(KeyCode.B))
        {
            // Static and independent of scene state, so any caller can poll it once per frame.
            // Each test uses GetKeyDown and fires once per press.
            HeadUI.BagHotKey(false);
        }

        if (Input.GetKeyDown(KeyCode.G))
        {
            HeadUI.GenniusHotKey(false);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HeadUI.MenuHotKey(false);
        }

        if (Input.GetKeyDown(KeyCode.T))
        {
            HeadUI.SwitchHotKey();
        }

        //技能快捷键
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Keys 1 to 3 map to skill buttons 1 to 3, and Q, W, E and R map to prop slots 1 to 4.
            SkillUI.SimulateSkillButtonClicked(1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            SkillUI.SimulateSkillButtonClicked(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            SkillUI.SimulateSkillButtonClicked(3);
        }

        //道具快捷键
        if (Input.GetKeyDown(KeyCode.Q))
        {
            PropUI.PropHotKey(1);
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            PropUI.PropHotKey(2);
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            PropUI.PropHotKey(3);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            PropUI.PropHotKey(4);
        }
    }
    protected virtual void OnGUI()
    {
        // F1 toggles these buttons, and each click runs its data conversion or equipment package
        // job directly.
        if (isShowToolGui)
        {
            //PrefixTempleteWork
            if (GUI.Button(new Rect(150f, 300f, 180f, 20f), "Prefix Templete"))
            {
                Xml2Sqlite_Affix.PrefixTempleteWork();
            }
            //SuffixTempleteWork
            if (GUI.Button(new Rect(350f, 300f, 180f, 20f), "Suffix Templete"))
            {
                Xml2Sqlite_Affix.SuffixTempleteWork();
            }
            //EquipPrefixTempleteWork
            if (GUI.Button(new Rect(550f, 300f, 180f, 20f), "Equip Prefix Templete"))
            {
                Xml2Sqlite.EquipPrefixTempleteWork();
            }
            //EquipSuffixTempleteWork
            if (GUI.Button(new Rect(750f, 300f, 180f, 20f), "Equip Suffix Templete"))
            {
                Xml2Sqlite.EquipSuffixTempleteWork();
            }
            
            if (GUI.Button(new Rect(150f, 350f, 180f, 20f), "Tc Templete"))
            {
                Xml2Sqlite_Tc.TcTempleteWork();
            }
            if (GUI.Button(new Rect(350f, 350f, 180f, 20f), "Generate Prefix Package"))
            {
                EquipPackage.GeneratePrefixPackage();
            }
            if (GUI.Button(new Rect(550f, 350f, 180f, 20f), "Generate Suffix Package"))
            {
                EquipPackage.GenerateSuffixPackage();
            }
            if (GUI.Button(new Rect(750f, 350f, 180f, 20f), "Generate Unique Package"))
            {
                EquipPackage.GenerateUniqueEquipPackage();
            }
            if (GUI.Button(new Rect(150f, 400f, 180f, 20f), "Verify Affix"))
            {
                EquipAffixVerify.Verify();
            }
            if (GUI.Button(new Rect(350f, 400f, 180f, 20f), "Test Tc"))
            {
                EquipPackage.TestTcSearch();
            }
        }
        if (SceneBase<T>.isShowDebugGui)
        {
            // Shows DMSystem.log in a 300 by 200 box at the top left. F2 or the Close button hides
            // it.
            GUI.Label(new Rect(0f, 0f, 300f, 200f), DMSystem.log);
            if (GUI.Button(new Rect(300f, 0f, 50f, 20f), "Close"))
            {
                SceneBase<T>.isShowDebugGui = false;
            }
        }
    }

    protected virtual void OnApplicationQuit()
    {
        // Saves game data when the application quits.
        GameData.SaveGameData();
    }

    protected virtual void OnApplicationFocus()
    {
    }

    protected virtual bool IsMapComplete()
    {
        // The base scene counts its map as complete at once, and ArenaScene's override only
        // returns this.
        return true;
    }

    /// <summary>
    /// A sub-scene is a copy of a prefab inside the loaded scene, so its battle layers are its own
    /// children rather than the first objects of that name.
    /// </summary>
    protected void InitSceneLayers()
    {
        // Transform.Find searches children by name and returns null when none matches, so a
        // missing layer leaves the field null without throwing.
        battleLayer0 = transform.Find("battleLayer0");
        battleLayer1 = transform.Find("battleLayer1");
        battleLayer2 = transform.Find("battleLayer2");
    }

    /// <summary>
    /// The base scene has no affix skills to start.
    /// </summary>
    protected virtual bool InitAffixSkills()
    {
        return false;
    }

    /// <summary>
    /// The base scene needs no entity beyond its grid.
    /// </summary>
    protected virtual bool InitRequiredSceneEntityByType()
    {
        return true;
    }
}
