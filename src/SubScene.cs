/*
 * Builds a side-area board and runs it. InitGrids lays a tile and a covering mask on every cell,
 * publishes the masks to GameData, and uncovers only the entry cell, which gets a gate back to the
 * main scene. Start then resets the grid state, builds the board, generates monsters and other
 * elements, and fires the enter events. Each frame, CheckTurnOverState shows the reward once the
 * monster count equals the special count. SubSceneManager holds the static counters and the
 * per-entry flags, and places one side-area entry on the current floor.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class SubScene : SceneBase<SubScene> {
    /// <summary>
    /// Makes CheckTurnOverState show the reward once per scene instance.
    /// </summary>
    protected bool isUpdated = false;

    protected override void InitGrids() {
        // The entry cell sets the current route and is the one cell later uncovered and given a
        // gate.
        Vector2 entryGridPos = GetEntryGridPos();

        SetCurrentRoute( entryGridPos, Vector2.zero );

        //生成地图
        GameObject mask_item =
            Resources.Load( GameData.GetBattlePath( "mask_new" ), typeof( GameObject ) ) as GameObject;

        GameObject grid_item =
            Resources.Load( GameData.GetBattlePath( "grid" ), typeof( GameObject ) ) as GameObject;

        GameObject portal_item =
            Resources.Load( GameData.GetBattlePath( "portal" ), typeof( GameObject ) ) as GameObject;
        GameObject battleLayer0Obj = battleLayer0.gameObject;
        GameObject battleLayer1Obj = battleLayer1.gameObject;
        GameObject battleLayer2Obj = battleLayer2.gameObject;

        // Cleared first, so that when no cell matches, entryGrid stays null and the unblock step
        // below is skipped.
        entryGrid = null;

        List<MaskGrid> maskList = new List<MaskGrid>();

        //生成普通地块
        for (int i = 0; i < GameMacro.rows; i++) {
            for (int j = GameData.GetMapGridRowOffset( i ), jEnd = GameData.GetMapGridCols( i ); j < jEnd; j++) {
                GameObject gridObj =
                    Instantiate(grid_item) as GameObject;
                gridObj.name = "grid_" + i.ToString() + j.ToString();
                gridObj.transform.parent = battleLayer0Obj.transform;
                gridObj.transform.localPosition = MaskGrid.MatrixFit(i, j, 0);
                gridObj.transform.localScale = Vector3.one;

                UISprite sprite4Grid = gridObj.GetComponent<UISprite>();
                sprite4Grid.atlas = mapCollectionData;
                sprite4Grid.depth = i;
                if (sprite4Grid != null) {
                    // Same tile naming as the carnival board: the variant runs 1 to 11, as in
                    // "map_007_opened_004".
                    string spriteName = "map_" +
                                        string.Format( "{0:D3}",
                                            mapNumber
                                        ) + "_opened_" +
                                        string.Format( "{0:D3}",
                                            UnityEngine.Random.Range(
                                                1,
                                                12
                                            )
                                        );
                    
                    sprite4Grid.spriteName = spriteName;
                }
                Vector2 pos = new Vector2((float) i, (float) j);

                TileGrid tg = gridObj.GetComponent<TileGrid>();
                if (tg != null) {
                    tg.MatrixPos = pos;
                }

                // Every cell also gets a mask on battleLayer1, above the tiles on battleLayer0,
                // starting covered as eMask.
                GameObject maskObj =
                    Instantiate(mask_item) as GameObject;
                maskObj.name = "mask_" + i.ToString() + j.ToString();
                maskObj.transform.parent = battleLayer1Obj.transform;
                maskObj.transform.localPosition = MaskGrid.MatrixFit( i, j, 0);
                maskObj.transform.localScale = Vector3.one;

                MaskGrid maskGrid = MaskGrid.GetScriptComponent( maskObj );
                // The mask is listed before the null check, so maskGridList gets one entry per
                // cell in row-major order.
                maskList.Add( maskGrid );
                if (maskGrid) {
                    maskGrid.MatrixPos = pos;
                    maskGrid.gridState = GridState.eMask;
                    // The coordinates are compared as ints; only the matching cell becomes
                    // entryGrid and gets the gate.
                    if ((int) entryGridPos.x == i && (int) entryGridPos.y == j) {
                        entryGrid = maskGrid;
                        ElementsFactory.GenerateSubSceneGate( 
                            MaskGridBindType.eMainScene, //通过点击小方块遮罩，显示出隐藏的传送门按钮
                            MaskGrid.MatrixFit( i, j, 0), SceneType.eSubCommon);
                    }
                }
            }
        }

        GameData.maskGridList = maskList;
        if (entryGrid) {
            // The entry cell starts uncovered, and its game state is updated to match.
            entryGrid.gridState = GridState.eUnblock;
            entryGrid.ChangeGameStateForBlockGrid(entryGrid.gridState);
        }
    }


    #region !! Singleton
    protected override void Awake() {
        base.Awake();
        SetIntance( this );
    }
    #endregion

    /// <summary>
    /// InitGrids must run before UpdateGrids at the end, because it sets entryGrid. The board is
    /// built before monsters and the other elements are generated.
    /// </summary>
    protected override void Start() {
        base.Start();
        GridWork.Initialize();

        GameMacro.SetGridSize( 5, 5 );
        GridBase.ResetOccupancyMaskGrids();
        GameData.InitIsSkullInfo();
        MaskControl.instance.ResetEx( true );

        InitSceneLayers();

        InitGrids();

        // The number of monsters generated goes into _cntSubScene, which IsCurrCond and
        // IsEnterNextFloor compare against.
        SubSceneManager._cntSubScene = MonsterFactory.InitRandomGeneralMonsters( false );

        //生成其他“物体”，比如邓恩的钥匙
        SpecialSceneManager.PreGenerate( true );

        //在此生成神明和冒险家
        ElementsFactory.GenerateGod( GameData.dmsAttribute.godProb, true );
        ElementsFactory.GenerateEventNpc( true );

        DMSystem.WriteCsv();

        entryGrid.UpdateGrids();
        // The enter-display condition is raised before the enter events are checked.
        GameData.evcList[QuestEventCondType.eIsDisplayByEnter] = true;
        EventManager.CheckEnterEventTrigger(true);
    }

    protected override void Update() {
        base.Update();

        CheckTurnOverState();
    }

    #region Scene Manipulation

    /// <summary>
    /// Opens the turn-over panel with the given odds. On a miss it returns false and changes
    /// nothing. On a hit it counts the appearance, attaches the panel to the battle page root with
    /// a new panel depth, and raises turnOverFlag, which ShowHeroScene clears.
    /// </summary>
    public static bool EnterTurnOverScene( float percent ) {

        if (!CommonUtils.IsHit( percent )) {
            return false;
        }
        DataStatistics.data.gameAppearCounts++;
        //从开始翻转的地方在当前场景中载入翻转界面
        GameObject turnOverUI =
            Resources.Load( GameData.GetScriptLocation( "turnover_panel" ) ) as GameObject;
        GameObject instance =
            Instantiate(turnOverUI) as GameObject;
        instance.name = "turn_over_game";
        instance.transform.parent = BattlePage.battlePage.root.transform;
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = new Vector3(1,1,1);  
        instance.GetComponent<UIPanel>().depth = BattlePage.GetNewPanelDepth();
        GameData.turnOverFlag = true;
        return true;
    }

    /// <summary>
    /// Records "UI Root" as curSceneObject, hides it and clears the screen to black. The sub scene
    /// is instantiated and recorded the first time and reactivated after that. Returns false,
    /// switching nothing, when the prefab or UI Root is missing.
    /// </summary>
    public static bool EnterTurnOverScene() {
        GameObject mainPrefab =
            Resources.Load( GameData.GetRootLocation( "sub_scene" ) , typeof( GameObject ) ) as GameObject;
        if (mainPrefab != null) {
            GameObject canvasRoot = GameObject.Find( "UI Root" );
            if (canvasRoot != null) {
                GameData.curSceneObject = canvasRoot;
                canvasRoot.SetActive( false );
                GL.Clear( true, true, Color.black );
                if (!GameData.HasSceneInfo( SceneType.eSubCommon )) {
                    var instance = Instantiate( mainPrefab ) as GameObject;
                    GameData.RecordSceneInfo( SceneType.eSubCommon, instance );
                } else {
                    GameData.GetSceneInfo( SceneType.eSubCommon ).scene.SetActive( true );
                }
                GameData.SwitchScene( SceneType.eSubCommon );
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The turn-over round is over and the hero's floor shows again.
    /// </summary>
    public static void ShowHeroScene() {
        GameData.turnOverFlag = false;
    }

    #endregion

    #region Specail Scene show reward
    protected void CheckTurnOverState() {
        // Nothing happens until the monster count minus the special count reaches zero.
        if (!IsCurrCond()) {
            return;
        }
        //when enter next floor according to the condition of special sene, then display reward 
        if (!isUpdated) {
            if (Hero.GetInstance() != null) {
                if (Hero.GetInstance().state != ActorState.eDied) {
                    isUpdated = true;
                    //show bonus
                    List<BonusAttribute> bonusList =
                        GameData.GetInitBonusList();
                    CommonTooltip.Instance.ShowDungeonReward( true, bonusList );
                }
            }
        }
    }

    protected override bool InitRequiredSceneEntityByType() {
        return base.InitRequiredSceneEntityByType();
    }

    /// <summary>
    /// True when the three counts balance: 5 monsters, 2 special and 3 bonus give 0.
    /// </summary>
    public static bool IsEnterNextFloor() {
        return (SubSceneManager._cntSubScene - SubSceneManager._cntSpecialSubScene - GameData.bonusNum) == 0;
    }
    #endregion

    /// <summary>
    /// The same test without the bonus: 5 and 2 give 3, so it stays false until the two counts are
    /// equal.
    /// </summary>
    public static bool IsCurrCond() {
        return (SubSceneManager._cntSubScene - SubSceneManager._cntSpecialSubScene) == 0;
    }
}

/// <summary>
/// Static state for one floor's side area: monster counters, the arena settings of a generated
/// arena entry, and a flag per sub-scene id. The flag records whether that entry was generated,
/// which stops it being placed twice until Reset.
/// </summary>
public class SubSceneManager {
    public static int _cntSubScene = 0;
    public static int _cntSpecialSubScene = 0;
    public static ArenaAttribute _arenaAttr = null;
    protected static Dictionary<int, bool> _subSceneProbDict;
    static SubSceneManager() {

    }

    /// <summary>
    /// Built once from the sub-scene table, with every id false. Dictionary.Add rejects a repeated
    /// key, so the ids must be unique.
    /// </summary>
    public static void InitMonsterRate() {
        if (_subSceneProbDict == null) {
            _subSceneProbDict = new Dictionary<int, bool>();
            List<SubSceneAttribute> subSceneAttrList = DbObjectBase<SubSceneAttribute>.getClassArray( false );
            if (subSceneAttrList != null) {
                foreach (SubSceneAttribute subSceneAttr in subSceneAttrList) {
                    _subSceneProbDict.Add( subSceneAttr.id, false );
                }
            }
        }
    }
    public static void Reset() {
        if (_subSceneProbDict != null) {
            // The keys are copied first so the dictionary is not changed while its key collection
            // is enumerated. The flags go back to false but the keys are kept.
            List<int> keyList = new List<int>( _subSceneProbDict.Keys );
            foreach (int key in keyList) {
                _subSceneProbDict[key] = false;
            }
        }
        _cntSubScene = 0;
        _cntSpecialSubScene = 0;
    }

    /// <summary>
    /// Returns true only when an entry was generated. The floor's row comes from GetCurrentTask(),
    /// and a row already used returns false.
    /// </summary>
    public static bool InitCurSubScene() {
        InitMonsterRate();
        _cntSubScene = 0;
        _cntSpecialSubScene = 0;
        SubSceneAttribute subSceneAttr =
            SubSceneAttribute.GetTypeListByFloor( GameData.GetCurrentTask() );
        if (subSceneAttr != null) {
            if (_subSceneProbDict[subSceneAttr.id]) {
                return false;
            }
            SubSceneType subType = SubSceneType.eUnknow;
            // A mainRate hit uses the main type. A miss picks any index of subTypeList, since the
            // int upper bound is excluded, and an empty list gives up.
            if (!CommonUtils.IsHit( subSceneAttr.mainRate )) {
                List<SubSceneType> subTypeList = subSceneAttr.subTypeList;
                if (subTypeList != null && subTypeList.Count > 0) {
                    int index = UnityEngine.Random.Range( 0,subTypeList.Count );
                    subType = subTypeList[index];
                } else {
                    return false;
                }
            } else {
                subType = subSceneAttr.mainType;
            }
            if (subType != SubSceneType.eUnknow) {
                // The id is marked used only when the entity was placed, so a failed placement can
                // be tried again.
                if (GenerateCurSubSceneMainEntity( subType ) != null) {
                    _subSceneProbDict[subSceneAttr.id] = true;
                    return true;
                }
            }
        }
        return false;
    }

    protected static UnityEngine.GameObject GenerateCurSubSceneMainEntity( SubSceneType subType ) {
        // Candidate cells come from DivideScreenWithGrids for an alone-occupancy element; with
        // none free, nothing is generated.
        List<Vector2> optionalMatrixPosList = GridBase.DivideScreenWithGrids(GridOccupancyType.eOccupancyAlone);
        if (!CommonUtils.IsNotEmpty<Vector2>(optionalMatrixPosList)) {
            return null;
        }
        string prefabPath = string.Empty;
        MaskGridBindType bindType = MaskGridBindType.eUnknow;
        switch (subType) {
            case SubSceneType.eCommon:
                prefabPath = GameData.GetBattlePath( "sub_scene_entry" );
                bindType = MaskGridBindType.eSubSceneCommon;
                break;
            case SubSceneType.eCarnival:
                prefabPath = GameData.GetBattlePath( "carnival_scene_entry" );
                bindType = MaskGridBindType.eSubSceneCarnival;
                break;
            case SubSceneType.eTurnOver:
                prefabPath = GameData.GetBattlePath( "turnover_scene_entry" );
                bindType = MaskGridBindType.eSubSceneTurnOver;
                break;
            case SubSceneType.eArena:
                prefabPath = GameData.GetBattlePath( "arena_scene_entry" );
                bindType = MaskGridBindType.eSubSceneArena;
                // An arena entry also loads the arena settings for the user's current arena level.
                _arenaAttr = 
                    ArenaAttribute.
                        GetArenaAttrByLvl(
                            UserPlayInfoAttribute.GetUserPlayInfoByUserId( GameData.uuid ).curArenaLvl );
                break;
        }
        ElementInfo eleInfo = HelpBehavior.GenerateInstance(
            optionalMatrixPosList, prefabPath, "battleLayer2",
            GridOccupancyType.eOccupancyAlone
            );
        if (eleInfo != null) {
            // The mask grid under the entry records which sub-scene type it belongs to.
            eleInfo.maskGrid.bindType = bindType;
            // The side area's gate is locked: entering costs a key (SubSceneEntry).
            GameData.isSubSceneBossGate = true;
            // Appends a line naming the type to the DMSystem log.
            DMSystem.log += "Generate Sub Scene : " + subType.ToString() + "\n";
            return eleInfo.objInst;
        }
        return null;
    }
}
