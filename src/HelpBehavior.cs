/*
 * Static helpers set up the persistent battle page and the hero, spawn hidden prefabs on random
 * grid cells, bind objects to grids and enter the arena sub-scene. Instance methods run timed work
 * as Unity coroutines, so the object registered through SetInstance must be active for them to
 * run. That timed work covers staggered remote monster attacks, round completion, trap and monster
 * warning effects after 0.3 seconds, a bomb ripple over neighbouring cells and grid refreshes.
 * Shared state lives in GameData, GridWork, GridBase and the grids' bind fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class HelpBehavior : MonoBehaviour
{
    /// <summary>
    /// Set only through SetInstance, so GetInstance returns null until some caller registers an
    /// object.
    /// </summary>
    protected static HelpBehavior instance = null;
    public static void SetInstance(HelpBehavior inst) { instance = inst; }
    public static HelpBehavior GetInstance() { return instance; }

    public static void InitSideBar()
    {
        // The battle page is created once and kept across scene loads. InitDataOne runs only on
        // that first call, and later calls just reactivate the page.
        if (GameData.battlePage == null)
        {
            GameObject prefabTmp = Resources.Load(GameData.GetRootLocation("battle_page_new"), typeof(GameObject)) as GameObject;
            GameData.battlePage = Object.Instantiate(prefabTmp) as GameObject;
            GameData.battlePage.name = "battle_page_new";
            DontDestroyOnLoad(GameData.battlePage);
            GameData.InitDataOne();
        }
        else
        {
            GameData.battlePage.SetActive(true);
        }

        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            if (GameData.curSceneType == SceneType.eTutorial)
            {
                // Tutorial scenes lock the weapon-switch and bag buttons, and every other scene
                // re-enables them, so a lock left over from a tutorial is cleared.
                hero.switchWeaponBtn.isEnabled = false;
                hero.bagBtn.isEnabled = false;
            }
            else
            {
                hero.switchWeaponBtn.isEnabled = true;
                hero.bagBtn.isEnabled = true;
            }

            hero.gameObject.SetActive(true);
            hero.enabled = true;

            // A hero left dead is revived and healed before its attributes and skills are
            // refreshed below.
            if (hero.state == ActorState.eDied)
            {
                hero.Revive();
                hero.RestoreHp(1f);
            }

            hero.UpdateAttrAndUI(false, true);
            hero.RefreshSkillState();
        }
    }

    /// <summary>
    /// Picks one random position from unUsedList, marks it occupied and spawns an inactive prefab
    /// at that grid's local position. unUsedList must be non-empty, since Random.Range(0, 0)
    /// returns 0 and indexing an empty list throws. The chosen position stays in the list. Returns
    /// null, with occupancy untouched, when the position has no mask grid.
    /// </summary>
    public static ElementInfo GenerateInstance(List<Vector2> unUsedList, string prefabName, string parentLayer, GridOccupancyType occupancyType)
    {
        int index = Random.Range(0, unUsedList.Count);
        Vector2 pos = unUsedList[index];
        MaskGrid grid = GridWork.GetMaskGrid(pos);
        if (grid != null)
        {
            GridBase.SetOccupancyGrid(pos, occupancyType);

            GameObject prefabTmp = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
            GameObject elementObj = Object.Instantiate(prefabTmp) as GameObject;
            // The coordinates are joined without a separator, so position (3, 5) gives the name
            // dms_element_35.
            elementObj.name = "dms_element_" + pos.x.ToString() + pos.y.ToString();
            Transform t = elementObj.transform;
            // GameObject.Find only finds active objects, so parentLayer must name an active object
            // or this line throws.
            t.parent = GameObject.Find(parentLayer).transform;
            t.localPosition = new Vector3(grid.transform.localPosition.x, grid.transform.localPosition.y, 0);
            t.localScale = Vector3.one;
            elementObj.SetActive(false);

            grid.bindObject = elementObj;
            return new ElementInfo() { objInst = elementObj, matrixPos = pos, maskGrid = grid };
        }

        return null;
    }

    /// <summary>
    /// Binds obj to the grid and marks the grid's matrix position with eOccupancyAlone. A null obj
    /// leaves the grid unchanged.
    /// </summary>
    public static void InitGridBind(MaskGrid grid, MaskGridBindType type, GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        grid.bindType = type;
        grid.bindObject = obj;
        GridBase.SetOccupancyGrid(grid.MatrixPos, GridOccupancyType.eOccupancyAlone);
    }

    public void DoRemoteMonsterAttackByDelay(MonsterBase exceptTarget, float delay)
    {
        StartCoroutine(DoRemoteMonsterAttack(exceptTarget, delay));
    }

    /// <summary>
    /// Starts each eligible remote monster's attack in list order and waits delay seconds after
    /// each start, so three eligible monsters with delay 0.5 begin at 0, 0.5 and 1.0 seconds.
    /// Skipped monsters cost no wait. The count and every condition, including hero invisibility,
    /// are rechecked on each step.
    /// </summary>
    public IEnumerator DoRemoteMonsterAttack(MonsterBase exceptTarget, float delay = 0.5f)
    {
        for (int i = 0; i < MonsterBase.RemoteMonsterList.Count; ++i)
        {
            Monster remoteMon = (Monster)MonsterBase.RemoteMonsterList[i];
            if (remoteMon != null && !remoteMon.HasBehaviorState(ActorBehaviorState.eInActive) && !remoteMon.HasDebuffState(ActorDebuffState.ePetrochemical)
                && !remoteMon.HasBehaviorState(ActorBehaviorState.eBanAttack)
                && !Hero.GetInstance().HasBehaviorState(ActorBuffState.eInvisible) && remoteMon != exceptTarget)
            {
                StartCoroutine(remoteMon.AttackHero(Hero.GetInstance()));
                yield return new WaitForSeconds(delay);
            }
        }

        yield return 0;
    }

    public void CompleteRoundByDelay(float delay)
    {
        StartCoroutine(DoDelay(delay));
    }

    /// <summary>
    /// The completion flag is set before Hero.BeginRound runs, so the new round already sees the
    /// previous one as completed.
    /// </summary>
    public IEnumerator DoDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        MonsterBase.isRoundCompleted = true;
        Hero.BeginRound();
        yield return 0;
    }

    public void ShowAllTrap()
    {
        StartCoroutine(ShowTrapDelay());
    }

    /// <summary>
    /// After a 0.3 second pause, every cached trap grid gets a warning effect, which is recorded in
    /// that grid's clearObjs list.
    /// </summary>
    public IEnumerator ShowTrapDelay()
    {
        yield return new WaitForSeconds(0.3f);

        List<MaskGrid> gridGroup = GridWork.GetCatcheMaskGrids(MaskGridBindType.eTrap);
        foreach (MaskGrid grid in gridGroup)
        {
            GameObject fxIns = SkillFxManager.CreateTrapWarning(grid.transform.localPosition);
            grid.clearObjs.Add(fxIns);
        }

        yield return 0;
    }

    public void ShowTrap3x3(Vector2 origin)
    {
        StartCoroutine(ShowTrap3x3Delay(origin));
    }

    /// <summary>
    /// Only grids in the 3x3 block around origin whose bind type is eTrap get a warning.
    /// </summary>
    public IEnumerator ShowTrap3x3Delay(Vector2 origin)
    {
        yield return new WaitForSeconds(0.3f);

        List<MaskGrid> gridGroup = GridWork.Get3x3Grids(origin);
        foreach (MaskGrid grid in gridGroup)
        {
            if (grid.bindType == MaskGridBindType.eTrap)
            {
                GameObject fxIns = SkillFxManager.CreateTrapWarning(grid.transform.localPosition);
                grid.clearObjs.Add(fxIns);
            }
        }

        yield return 0;
    }

    public void ShowTraps(List<Vector2> originList)
    {
        StartCoroutine(ShowTrapsDelay(originList));
    }

    public IEnumerator ShowTrapsDelay(List<Vector2> originList)
    {
        yield return new WaitForSeconds(0.3f);

        foreach (Vector2 pos in originList)
        {
            MaskGrid grid = GridWork.GetMaskGrid(pos);
            if (grid != null && grid.bindType == MaskGridBindType.eTrap)
            {
                GameObject fxIns = SkillFxManager.CreateTrapWarning(grid.transform.localPosition);
                grid.clearObjs.Add(fxIns);
            }
        }

        yield return 0;
    }

    public void ShowTraps(List<MaskGrid> gridList)
    {
        StartCoroutine(ShowTrapsDelay(gridList));
    }

    /// <summary>
    /// Unlike the position overload, this one checks no bind type, so every non-null grid passed in
    /// gets a trap warning.
    /// </summary>
    public IEnumerator ShowTrapsDelay(List<MaskGrid> gridList)
    {
        yield return new WaitForSeconds(0.3f);

        foreach (MaskGrid grid in gridList)
        {
            if (grid != null)
            {
                GameObject fxIns = SkillFxManager.CreateTrapWarning(grid.transform.localPosition);
                grid.clearObjs.Add(fxIns);
            }
        }

        yield return 0;
    }

    public void ShowMonster3x3(Vector2 origin)
    {
        StartCoroutine(ShowMonster3x3Delay(origin));
    }

    public IEnumerator ShowMonster3x3Delay(Vector2 origin)
    {
        yield return new WaitForSeconds(0.3f);

        List<MaskGrid> gridGroup = GridWork.Get3x3Grids(origin);
        foreach (MaskGrid grid in gridGroup)
        {
            if (grid.bindType == MaskGridBindType.eMonster)
            {
                GameObject fxIns = SkillFxManager.GenerateMonsterFx(grid.transform.localPosition);
                grid.clearObjs.Add(fxIns);
            }
        }

        yield return 0;
    }

    public void ShowMonsters(List<MaskGrid> gridList)
    {
        StartCoroutine(ShowMonstersDelay(gridList));
    }

    public IEnumerator ShowMonstersDelay(List<MaskGrid> gridList)
    {
        yield return new WaitForSeconds(0.3f);

        foreach (MaskGrid grid in gridList)
        {
            if (grid != null)
            {
                GameObject fxIns = SkillFxManager.GenerateMonsterFx(grid.transform.localPosition);
                grid.clearObjs.Add(fxIns);
            }
        }

        yield return 0;
    }

    /// <summary>
    /// No method here starts this, so callers run it with StartCoroutine. After delay it plays the
    /// center blast, then opens each neighbour in GameMacro.eightDirections one at a time:
    /// matrixPos (4, 4) with offset row (-1, 1) reaches cell (3, 5). Offsets off the board give no
    /// grid and are skipped, yet each row still waits 0.025 seconds. AutoWork runs once at the end.
    /// </summary>
    public IEnumerator ShowBombFx(float delay, Vector2 matrixPos, Vector3 localPos)
    {
        yield return new WaitForSeconds(delay);

        // 爆炸效果中间
        SkillFxManager.PlayBoom(localPos);

        int[,] bombRange = GameMacro.eightDirections;
        for (int i = 0; i < bombRange.GetLength(0); ++i)
        {
            int posX = (int)matrixPos.x + bombRange[i, 0];
            int posY = (int)matrixPos.y + bombRange[i, 1];
            MaskGrid grid = GridWork.GetMaskGrid(new Vector2(posX, posY));
            if (grid != null)
            {
                grid.OnLeftClickWithMask(false);
            }
            yield return new WaitForSeconds(0.025f);
        }

        GameData.AutoWork();
    }

    public static void SetMonsterDomainEffect(Monster monster, bool isOn)
    {
        if (monster != null)
        {
            monster.SetDomainEffect(isOn);
        }
    }

    /// <summary>
    /// Returns false when the arena prefab or an active UI Root is missing, leaving the scene
    /// unchanged apart from the button animation.
    /// </summary>
    public static bool EntryArena(SubSceneEntry btn)
    {
        btn.spriteAni.PlayAtSheetIndex(0, false);

        GameObject scenePrefab = Resources.Load(GameData.GetRootLocation("arena_scene"), typeof(GameObject)) as GameObject;
        if (scenePrefab != null)
        {
            GameObject uiRoot = GameObject.Find("UI Root");
            if (uiRoot != null)
            {
                // The UI root is remembered before it is hidden, because GameObject.Find cannot
                // locate it again while it is inactive.
                GameData.curSceneObject = uiRoot;
                uiRoot.SetActive(false);

                GL.Clear(true, true, Color.black);

                // The arena scene is instantiated and recorded only on first entry, and later
                // entries reactivate the recorded instance.
                if (!GameData.HasSceneInfo(SceneType.eSubArena))
                {
                    GameObject tmpScene = Object.Instantiate(scenePrefab) as GameObject;
                    GameData.RecordSceneInfo(SceneType.eSubArena, tmpScene);
                }
                else
                {
                    GameData.GetSceneInfo(SceneType.eSubArena).scene.SetActive(true);
                }

                GameData.SwitchScene(SceneType.eSubArena);

                if (btn.bindObect != null)
                {
                    btn.bindObect.SetActive(false);
                }

                btn.spriteAni.PlayAtSheetIndex(0, false);
                return true;
            }
        }

        return false;
    }

    public void DelayUpdateGrids(Vector2 pos)
    {
        StartCoroutine(DelayUpdateGridCall(pos));
    }

    /// <summary>
    /// Waits 0.2 seconds, then refreshes around pos. The coordinates are truncated to ints, so
    /// (2.7, 3.0) becomes (2, 3).
    /// </summary>
    protected IEnumerator DelayUpdateGridCall(Vector2 pos)
    {
        yield return new WaitForSeconds(0.2f);
        GridWork.RenovateMatrixSurroundings((int)pos.x, (int)pos.y, true, false, false);
        yield return 0;
    }
}
