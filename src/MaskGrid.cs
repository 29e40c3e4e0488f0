/*
 * Covers one cell of the board while it is still hidden, and opens it. A click goes through
 * OnLeftClick, or one of the two OnLeftClickWith methods, to the UsingGrid coroutine. UsingGrid
 * hides the cover, then either runs BindObjectAction for whatever is bound under the cell or
 * treats the cell as empty and opens it together with its surroundings. isMultiGrid carries state
 * between these calls: while it is set, the idle check and the monster turn after opening are
 * skipped, and UsingGrid clears it again. SwitchState and RestoreState change the cell's block
 * state for a while and then put the earlier state back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MaskGrid : GridBase
{
    public GameObject bindObject;
    public MaskGridBindType bindType;
    /// <summary>
    /// Holds the state from before the first SwitchState; eUnknow means no switch is pending.
    /// </summary>
    public GridState preState;
    /// <summary>
    /// While true, a click opens the cell without the idle check and without the monster turn that
    /// normally follows a single opening; UsingGrid resets it to false.
    /// </summary>
    public bool isMultiGrid;
    public UISprite maskSprite;
    public TweenScale maskTweenScale;
    public GameObject torch;
    public GridState gridState = GridState.eMask;
    public float maskAlpha = 1f;
    public float unblockAlpha = 0.65f;
    public float blockAlpha = 1f;
    /// <summary>
    /// These objects are destroyed, and the list emptied, whenever the cell object is disabled, and
    /// opening a cell disables it.
    /// </summary>
    public List<GameObject> clearObjs = new List<GameObject>();

    /// <summary>
    /// Static, so while it is true OnLeftClick on any cell opens it whatever its gridState.
    /// </summary>
    public static bool isDestoryPalaceEnabled = false;
    public static string GetMaskObjName(int row, int col)
    {
        string objName = "mask_" + row + col;
        return objName;
    }
    public static Vector3 GetMatrixPosTopLeft(int row, int col, int editorLayer)
    {
        return MatrixFit(row, col, editorLayer);
    }
    public static MaskGrid GetScriptComponent(GameObject actor)
    {
        return ObjectBase.GetScriptComponent(actor, "MaskGrid") as MaskGrid;
    }
    /// <summary>
    /// The x result counts down from the top offset in steps of gridHeight and the y result counts
    /// right from the left offset in steps of gridWidth, each rounded to the nearest cell. The
    /// offsets come from the main scene or the sub-scene, depending on the current scene type.
    /// Example: with a top offset of 100, gridHeight 40 and worldPos.y 20, x is (100 - 20) / 40 =
    /// 2.
    /// </summary>
    public static Vector2 GetMatrixPos(Vector3 worldPos)
    {
        int offsetX;
        int offsetY;
        if (GameData.curSceneType == SceneType.eMain)
        {
            offsetX = GameMacro.gridLeft;
            offsetY = GameMacro.gridTop;
        }
        else
        {
            offsetX = GameMacro.subSceneStartForX;
            offsetY = GameMacro.subSceneStartForZ;
        }
        int gridWidth = GameMacro.gridWidth;
        float gridHeight = GameMacro.gridHeight;
        float col = (offsetY - worldPos.y) / gridHeight;
        int roundCol = Mathf.RoundToInt((offsetY - worldPos.y) / gridHeight);
        int offset_Diff_X = 0;
        float row = (worldPos.x - offsetX - offset_Diff_X) / gridWidth;
        int roundRow = Mathf.RoundToInt((worldPos.x - offsetX - offset_Diff_X) / gridWidth);
        return new Vector2(roundCol, roundRow);
    }
    protected override void Awake()
    {
        // An opened cover holds nothing, so the cell is marked as not occupying the board.
        occupancyType = GridOccupancyType.eOccupancyNone;
    }
    public void OnLeftClickWithNoMask()
    {
        // Marking the opening as part of a group lets OnLeftClick skip the idle check and keeps
        // UsingGrid from running the monster turn.
        isMultiGrid = true;
        OnLeftClick();
    }
    /// <summary>
    /// Opens the cell without looking at its block state. Only a bound remote-range monster leaves
    /// isMultiGrid false, and in that case UsingGrid gives the monsters their turn.
    /// </summary>
    public void OnLeftClickWithMask(bool needSoundFx = true)
    {
        isMultiGrid = true;

        if (bindObject != null && bindType == MaskGridBindType.eMonster)
        {
            Monster monster = bindObject.GetComponent<Monster>();
            if (monster.rangeMode == AttackRange.eRemote)
            {
                isMultiGrid = false;
            }
        }
        GameData.openedGridList.Add(MatrixPos);
        DebugInfo.SetLuckyInfo("Lucky Event: None");

        gridState = GridState.eFree;
        StartCoroutine(UsingGrid(0, needSoundFx));
    }
    /// <summary>
    /// Reveals the cell at once, with no delay, sound, smoke, prop or surrounding refresh. A bound
    /// object gets BindObjectAction with both flags off. An empty cell is only added to
    /// usableGridList, and not even that if it is the portal point.
    /// </summary>
    public void OnlyOpenGrid()
    {
        gameObject.SetActive(false);
        if (torch)
        {
            torch.SetActive(true);
        }
        if (bindType == MaskGridBindType.eUnknow)
        {
            bool isNeedAddToPassedEffect = true;
            if (matrixPos.Equals(GameData.portalPoint))
            {
                isNeedAddToPassedEffect = false;
            }
            if (isNeedAddToPassedEffect)
            {
                GameData.usableGridList.Add(matrixPos);
            }
        }
        else
        {
            BindObjectAction(false, false);
        }
    }
    
    public override void OnLeftClick()
    {
        // The hero is needed only for a single opening; during a group opening the idle flags are
        // not checked.
        Hero hero = Hero.GetInstance();
        if (!isMultiGrid)
        {
            if(hero == null || MonsterBase.isActorIdle == false || Hero.bIsIdelHero == false)
            {
                return;
            }
        }
        // The click goes on only for an unblocked cell, for any cell while isDestoryPalaceEnabled
        // is set, or for a blocked cell while the hero holds a crush. A blocked cell without a
        // crush only replays its shake and plays the red cross sound.
        if (gridState != GridState.eUnblock && !isDestoryPalaceEnabled)
        {
            if (gridState != GridState.eBlock || !hero.isCrushBlockGrid)
            {
                if (gridState == GridState.eBlock)
                {
                    maskTweenScale.ResetToBeginning();
                    maskTweenScale.Play();
                    Singleton2Mono<AudioManager>.GetInstance().PlayRedCrossSound();
                }
                return;
            }
        }

        float waitTime = 0f;
        bool needSoundFx = true;
        if (hero.isCrushBlockGrid && gridState == GridState.eBlock)
        {
            // The crush is used up by this click. isMultiGrid is set so no monster turn follows.
            // The 0.21 second wait lets the boom play before the cell is hidden, and the open
            // sound is left out.
            hero.isCrushBlockGrid = false;
            this.isMultiGrid = true;    //Modify 8 point open at same time
            SkillFxManager.PlayBoom(this.transform.localPosition);
            waitTime = 0.21f;
            needSoundFx = false;
        }
        GameData.openedGridList.Add(MatrixPos);
        // eFree has no case in ChangeGameStateForBlockGrid, so this call leaves the sprite as it
        // is.
        ChangeGameStateForBlockGrid(GridState.eFree);
        StartCoroutine(UsingGrid(waitTime, needSoundFx));
    }

    public override void OnRightClick()
    {
    }

    IEnumerator UsingGrid(float waitTime, bool needSoundFx)
    {
        // Both static fields are set before the wait so that affix code running during the opening
        // can reach this cell.
        GridRoundAffixBase.maskGrid = this;
        GridTurnOverAffixBase.maskGrid = this;
        yield return new WaitForSeconds(waitTime);
        // Disabling the object calls OnDisable, which destroys clearObjs. Unity also stops the
        // object's coroutines at this point, but no yield follows, so the rest of this method
        // still runs in the same step.
        gameObject.SetActive(false);
        if (torch)
        {
            torch.SetActive(true);
        }
        RandomTask.SendStepCount();

        if (bindType != MaskGridBindType.eUnknow)
        {
            BindObjectAction(needSoundFx, true);
        }
        else
        {
            // The portal point gets no smoke or prop and is neither added to usableGridList nor
            // opened through MaskControl; every other empty cell gets all of these.
            bool isNeedAddToPassedEffect = true;
            if (matrixPos.Equals(GameData.portalPoint))
            {
                isNeedAddToPassedEffect = false;
            }
            else
            {
                SkillFxManager.PlaySoloSmoke(this);
                PropPool.RandomGenerateProp(this);
            }

            if (needSoundFx)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayOpenMask();
            }
            // Surroundings are refreshed for every empty cell, the portal point included, before
            // the check that decides whether to open it.
            Vector2[] roundGridNums = GridWork.RenovateMatrixSurroundings((int)matrixPos.x, (int)matrixPos.y, false, false, false);

            if (isNeedAddToPassedEffect)
            {
                GameData.usableGridList.Add(matrixPos);
                MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, roundGridNums);
            }
        }

        //记录一下被圈在圈圈里的怪
        GameData.handleMonsterList = GridWork.GetMonsterListWithoutMultiMask();
        // A single opening gives the monsters their turn between the two RemoveMaskPiece calls. A
        // group opening skips that turn and only resets isMultiGrid, so the next click counts as
        // single again.
        if (isMultiGrid == false)
        {
            //触发诅咒
            MonsterBase.RemoveMaskPiece(null, transform, 1);
            DoMonsterAction();
            MonsterBase.RemoveMaskPiece();
        }
        else
        {
            isMultiGrid = false;
        }

        GameData.AutoWork();

        GridWork.CheckRoundGridLuckyCount();
    }

    /// <summary>
    /// UsingGrid calls this only while isMultiGrid is false. Every remote monster gets its level-2
    /// update before any gets level 3, because the two loops run one after the other. The four
    /// nearby cells are then refreshed, and the result is always true.
    /// </summary>
    public bool DoMonsterAction()
    {
        if (!isMultiGrid)
        {
            foreach (Actor rangeAttacker in GameData.remoteMonsterList)
            {
                rangeAttacker.UpdatePropertyLevel2();
            }
            foreach (Actor rangeAttacker in GameData.remoteMonsterList)
            {
                rangeAttacker.UpdatePropertyLevel3();
            }
        }
        GridWork.UpdateNearFourRoundGridState(this);
        return true;
    }
    void OnDisable()
    {
        // Because opening a cell disables it, this runs on each opening.
        Debug.Log(gameObject.name + "disable");
        foreach (GameObject _sMask in clearObjs)
        {
            NGUITools.Destroy(_sMask);
        }
        clearObjs.Clear();
    }

    /// <summary>
    /// Only the first switch is stored in preState; later switches change gridState but keep that
    /// first value. Example: eMask switched to eBlock and then to eUnblock restores to eMask.
    /// </summary>
    public void SwitchState(GridState state)
    {
        if (preState == GridState.eUnknow)
        {
            preState = gridState;
        }
        gridState = state;
        ChangeGameStateForBlockGrid(gridState);
    }
    /// <summary>
    /// Nothing happens while a monster surrounds the cell. Otherwise the saved state comes back and
    /// preState returns to eUnknow, so the next SwitchState stores afresh.
    /// </summary>
    public void RestoreState()
    {
        if (!GridWork.IsMonsterSurrounding((int)matrixPos.x, (int)matrixPos.y))
        {
            gridState = preState;
            preState = GridState.eUnknow;
            ChangeGameStateForBlockGrid(gridState);
        }
    }
    /// <summary>
    /// Only the visuals change. eUnblock dims the sprite to unblockAlpha and hides the shake.
    /// eBlock shows and replays the shake without touching alpha. eMask brings back maskAlpha. Any
    /// other state leaves everything as it is.
    /// </summary>
    public void ChangeGameStateForBlockGrid(GridState state)
    {
        switch (state)
        {
            case GridState.eUnblock:
                maskSprite.alpha = unblockAlpha;
                maskTweenScale.gameObject.SetActive(false);
                break;
            case GridState.eBlock:
                maskTweenScale.gameObject.SetActive(true);
                maskTweenScale.ResetToBeginning();
                maskTweenScale.Play();
                break;
            case GridState.eMask:
                maskSprite.alpha = maskAlpha;
                maskTweenScale.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Removes what the cell holds: the bound object is destroyed and its cell freed.
    /// </summary>
    public void Destory()
    {
        // The bind is cleared even when nothing is bound, so the cell afterwards takes the
        // empty-cell path when opened.
        if (bindObject != null)
        {
            Destroy(bindObject);
            ResetOccupancyGrid(matrixPos, GridOccupancyType.eOccupancyAlone);
        }
        RemoveBindInvisibleObject();
    }

    /// <summary>
    /// The index of the cell under a position, counted row by row.
    /// </summary>
    public static int GetMapIndex(Vector3 pos)
    {
        Vector2 matrix = GetMatrixPos(pos);
        // Example: matrix (2, 3) with 8 columns gives 2 * 8 + 3 = 19.
        return (int)matrix.x * GameMacro.columns + (int)matrix.y;
    }

    /// <summary>
    /// With bindType back at eUnknow, UsingGrid and OnlyOpenGrid treat the cell as empty.
    /// </summary>
    public void RemoveBindInvisibleObject()
    {
        bindObject = null;
        bindType = MaskGridBindType.eUnknow;
    }
    /// <summary>
    /// The sound depends on what is bound under a monster bind: a normal-level monster, a monster
    /// of any other level, or a sub-scene entry each get their own sound. Anything else, and every
    /// non-monster bind, gets the WT sound. Nothing plays when needSoundFx is false.
    /// </summary>
    protected void TriggerOpenMaskFx(bool needSoundFx)
    {
        if (needSoundFx)
        {
            if (bindType == MaskGridBindType.eMonster)
            {
                Monster monster = bindObject.GetComponent<Monster>();
                if (monster != null)
                {
                    if (monster.monsterLvlType == MonsterLevelType.eNormal)
                    {
                        Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWM();
                    }
                    else
                    {
                        Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWE();
                    }
                }
                else if (bindObject.GetComponent<SubSceneEntry>() != null)
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWA();
                }
                else
                {
                    Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWT();
                }
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayOpenMaskWT();
            }
        }
    }

    /// <summary>
    /// Does nothing when no object is bound. A main-scene bind is replaced by a generated sub-scene
    /// gate and stays hidden, because only other bind types are made active at the end. With
    /// doAffix set, scene-type binds also refresh their surroundings and open through MaskControl.
    /// </summary>
    protected void BindObjectAction(bool soundFx, bool doAffix)
    {
        if (bindObject)
        {
            TriggerOpenMaskFx(soundFx);
            if (bindType == MaskGridBindType.eMainScene)
            {
                CreateMonsterOrPalaceEx();
            }
            if (doAffix)
            {
                if (bindType == MaskGridBindType.eMainScene ||
                    bindType== MaskGridBindType.eSubSceneArena ||
                    bindType == MaskGridBindType.eSubSceneCarnival ||
                    bindType == MaskGridBindType.eSubSceneCommon ||
                    bindType == MaskGridBindType.eSubSceneTurnOver)
                {
                    Vector2[] roundGridNums = GridWork.RenovateMatrixSurroundings((int)matrixPos.x, (int)matrixPos.y, false, false, false);
                    MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, roundGridNums);
                }
            }
            if (bindType == MaskGridBindType.eMonster)
            {
                Monster monster = bindObject.GetComponent<Monster>();
                if (monster != null)
                {
                    // The IndexOf check keeps a monster from being listed twice.
                    if (GameData.visiableMonsterList.IndexOf(monster) == -1)
                    {
                        GameData.visiableMonsterList.Add(monster);
                    }
                }        
            }
            else if (bindType == MaskGridBindType.eTombStone)
            {
                // The hero gift is stored as an XML string; the witch count is kept only when it
                // reads back and its type is eWitch.
                HeroGiftInfo heroGift = XmlWork.Convert2Obj<HeroGiftInfo>(PlayerPrefs.GetString("HeroGift"));
                if (heroGift != null)
                {
                    if (heroGift.type == HeroType.eWitch)
                    {
                        // The count lives in PlayerPrefs, so it carries across sessions. At 3 the
                        // awaken event is checked with the condition raised just for that call,
                        // then lowered again, and the count starts over.
                        int findWitchBodyCounts = PlayerPrefs.GetInt("FindWitchBodyCounts", 0);
                        ++findWitchBodyCounts;
                        PlayerPrefs.SetInt("FindWitchBodyCounts", findWitchBodyCounts);
                        if (findWitchBodyCounts >= 3)
                        {
                            GameData.SetEvc(QuestEventCondType.eFindWitchBody_GT_3, true);
                            EventManager.CheckEventTriggerByType(QuestEventType.eAwaken);
                            GameData.SetEvc(QuestEventCondType.eFindWitchBody_GT_3, false);
                            PlayerPrefs.SetInt("FindWitchBodyCounts", 0);
                        }
                    }
                }
            }
            if (bindType != MaskGridBindType.eMainScene)
            {
                bindObject.SetActive(true);
            }
        }
    }
    protected void CreateMonsterOrPalaceEx()
    {
        // The bound object is hidden and a sub-scene gate is created at this cell's local
        // position, typed by bindType, for the common sub-scene.
        bindObject.SetActive(false);
        ElementsFactory.GenerateSubSceneGate(bindType, this.transform.localPosition, SceneType.eSubCommon);
    }

    public static MaskGrid GetMaskGridAtPos(int row, int col)
    {
        // GameObject.Find returns only active objects, and an opened cover is deactivated, so this
        // gives null for opened cells as well as for missing ones.
        GameObject go = GameObject.Find(GetMaskObjName(row, col));
        if (go)
        {
            return go.GetComponent<MaskGrid>();
        }
        else
        {
            return null;
        }
    }
}
