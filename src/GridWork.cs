/*
 * Manages the mask cells laid over the map. Mask cells and monsters are separate scene objects
 * found by a name built from a (row, column), so every query here depends on those objects
 * existing and being active. RenovateMatrixSurroundings walks the hero's area offsets and then the
 * eight neighbours, and AdjustMaskGridState moves each mask between states. It keeps a preState so
 * an earlier state can be restored later. Blocking melee monsters next to a cell hold its change
 * back; needUpdateGrids holds cells to retry, and CheckNeedUpdateGrids opens each once an empty
 * neighbour appears.
 */
using System.Collections.Generic;
using Archiv;
using DMapControl;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Every member is static; its state lives in needUpdateGrids and in the scene objects it finds by
/// name.
/// </summary>
public class GridWork
{
    // 需要重新计算取消遮罩的范围
    public static List<Vector2> needUpdateGrids = new List<Vector2>();

    /// <summary>
    /// 初始化 在玩家动态化时, 用于遮罩层和角色的回退
    /// </summary>
    public static void Initialize()
    {
        // A new list drops any cells still waiting.
        needUpdateGrids = new List<Vector2>();
    }

    /// <summary>
    /// 检查需要重新刷新的格子, 周围有空位时重新开启遮罩并从列表中移除
    /// </summary>
    public static void CheckNeedUpdateGrids()
    {
        // Iterates backwards so that removing an entry does not shift entries not yet visited.
        for (int i = needUpdateGrids.Count - 1; i >= 0; i--)
        {
            Vector2 pos = needUpdateGrids[i];
            // A cell is retried only when at least one of its eight neighbours has neither a mask
            // nor a monster object; otherwise it stays queued for the next call.
            if (cancelShow((int)pos.x, (int)pos.y))
            {
                // With open and mask both false, AdjustMaskGridState restores or unblocks any
                // non-free neighbour that has no blocking monster beside it.
                Vector2[] surround = GridWork.RenovateMatrixSurroundings((int)pos.x, (int)pos.y, false, false);
                MaskControl.instance.OpenGrid((int)pos.x, (int)pos.y, surround);
                needUpdateGrids.Remove(pos);
            }
        }
    }

    /// <summary>
    ///  判断火苗范围
    /// </summary>
    /// <param name="m"></param>
    public static void CheckTorchGrids(MaskGrid m)
    {
        // Nothing to do when no monster is waiting to be revealed.
        if (GameData.normalMonsterList.Count <= 0 )
        {
            return;
        }
        // 当碰到怪解除火苗遮罩
        for (int i = GameData.normalMonsterList.Count - 1; i >= 0 ; --i)
        {
            // Walks backwards because matched monsters are removed from normalMonsterList inside
            // the loop.
            Monster monster = GameData.normalMonsterList[i];
            int distance = GameData.GetSrcNum(m.MatrixPos, monster.matrixPos);
            // Monsters at a GameData.GetSrcNum distance of 4 or less are handled and then dropped
            // from normalMonsterList, even when no mask is found for them; farther ones stay for
            // later calls.
            if (distance <= 4)
            {
                // Only a monster whose cell still has an active mask with a bound object gets its
                // torch shown and its cell opened.
                MaskGrid maskGrid = GetMaskGrid(monster.matrixPos);
                if (maskGrid != null && maskGrid.bindObject != null)
                {
                    // 将怪物格子上的火苗激活
                    maskGrid.bindObject.SetActive(true);
                    // Showing the bound object and hiding the mask means later name lookups for
                    // this cell's mask find nothing.
                    maskGrid.gameObject.SetActive(false);
                    // 激活角色上的火苗
                    if (m.torch)
                    {
                        m.torch.SetActive(true);
                    }
                    // 解除遮罩
                    MaskControl.instance.OpenGrid((int)monster.MatrixPos.x, (int)monster.MatrixPos.y, new Vector2[] { });
                    
                    // 列表增加怪物
                    if (GameData.visiableMonsterList.IndexOf(monster) == -1)
                    {
                        // The IndexOf check keeps the same monster from being added twice.
                        GameData.visiableMonsterList.Add(monster);
                    }
                }
                // 移除已刷新格子上的怪物
                GameData.normalMonsterList.Remove(monster);
            }
        }
    }
    
    /// <summary>
    /// 得到所有的MaskGrid脚本
    /// </summary>
    /// <returns></returns>
    public static List<MaskGrid> GetAllMaskGrids()
    {
        List<MaskGrid> maskGrids = new List<MaskGrid>();
        for (int row = 0; row < GameMacro.rows; row++)
        {
            for (int col = 0; col < GameMacro.columns; col++)
            {
                // The name joins the row and column numbers directly after the prefix;
                // GameObject.Find returns only active objects, so hidden masks are not collected.
                string name = "mask_" + row + col;
                GameObject go = GameObject.Find(name);
                if (go)
                {
                    maskGrids.Add(MaskGrid.GetScriptComponent(go));
                }
            }
        }
        return maskGrids;
    }

    /// <summary>
    /// 得到所有未遮罩街区的MaskGrid脚本
    /// </summary>
    /// <returns></returns>
    public static List<MaskGrid> GetAllUnblockMaskGrids()
    {
        List<MaskGrid> maskGrids = new List<MaskGrid>();
        List<MaskGrid> tempGrids = GetAllMaskGrids();
        foreach (MaskGrid mask in tempGrids)
        {
            if (mask != null)
            {
                // Only masks in the eUnblock state are kept.
                if (mask.gridState == GridState.eUnblock)
                {
                    maskGrids.Add(mask);
                }
            }
        }
        return maskGrids;
    }

    /// <summary>
    /// 得到所有的已经刷新后，角色可以看到的(未遮罩)MaskGrid脚本
    /// </summary>
    /// <returns></returns>
    public static List<MaskGrid> GetRenovateMaskGrids()
    {
        List<MaskGrid> maskGrids = new List<MaskGrid>();
        List<MaskGrid> tempGrids = GetAllMaskGrids();
        foreach (MaskGrid mask in tempGrids)
        {
            if (mask != null)
            {
                // Both eUnblock and eMask count here, unlike in GetAllUnblockMaskGrids.
                if (mask.gridState == GridState.eUnblock || mask.gridState == GridState.eMask)
                {
                    maskGrids.Add(mask);
                }
            }
        }
        return maskGrids;
    }

    /// <summary>
    /// 获得指定绑定类型的MaskGrid
    /// </summary>
    /// <returns></returns>
    public static List<MaskGrid> GetCatcheMaskGrids(MaskGridBindType grididtype)
    {
        List<MaskGrid> maskGrids = new List<MaskGrid>();
        List<MaskGrid> tempGrids = GetAllMaskGrids();
        foreach (MaskGrid mask in tempGrids)
        {
            if (mask != null)
            {
                // Matches on bindType only; the mask's state is not checked.
                if (mask.bindType == grididtype)
                {
                    maskGrids.Add(mask);
                }
            }
        }
        return maskGrids;
    }

    /// <summary>
    /// 得到已经生成的街区
    /// </summary>
    /// <returns></returns>
    public static List<MaskGrid> GetGeneratedGrids()
    {
        List<MaskGrid> maskGrids = GetAllMaskGrids();
        // Iterates backwards because non-district masks are removed from the list in place.
        for (int i = maskGrids.Count- 1; i >= 0; i--)
        {
            if (maskGrids[i].bindType != MaskGridBindType.eDistrict)
            {
                maskGrids.RemoveAt(i);
            }
        }
        return maskGrids;
    }

    /// <summary>
    /// 得到已经生成的街区数量
    /// </summary>
    /// <returns></returns>
    public static int GetGeneratedGridAmounts()
    {
        int amounts = 0;
        List<MaskGrid> maskGrids = GetAllMaskGrids();
        foreach (MaskGrid mask in maskGrids)
        {
            if (mask != null)
            {
                // Counts the masks whose gridState is eBlock.
                if (mask.gridState == GridState.eBlock)
                {
                    amounts++;
                }
            }
        }
        return amounts;
    }

    /// <summary>
    /// 得到某一个点上下左右在地图范围内的点
    /// </summary>
    /// <returns>The point.</returns>
    /// <param name="point">Point.</param>
    public static List<Vector2> GetPointLIRByMool(Vector2 point)
    {
        List<Vector2> statusList = new List<Vector2>();
        // Offsets are (row, column) deltas: column +1, row +1, row -1, column -1, in that order.
        List<Vector2> describeList = new List<Vector2>() { new Vector2(0, 1), new Vector2(1, 0), new Vector2(-1, 0), new Vector2(0, -1) };
        foreach (Vector2 sondescribe in describeList)
        {
            Vector2 pointson = point + sondescribe;
            // Uses the full rows × columns rectangle, not the per-row limits that
            // AdjustMaskGridState applies; (0, 0) yields only (0, 1) and (1, 0).
            if (pointson.x >= 0 && pointson.x < GameMacro.rows
                && pointson.y >= 0 && pointson.y < GameMacro.columns)
            {
                statusList.Add(pointson);
            }
        }
        return statusList;
    }

    /// <summary>
    /// 得到上下左右相邻的MaskGrid
    /// </summary>
    /// <returns>The point LIR by mool.</returns>
    /// <param name="point">Point.</param>
    public static List<MaskGrid> GetPointLIRMaskGridByMool(Vector2 point)
    {
        List<MaskGrid> statusList = new List<MaskGrid>();
        List<Vector2> describeList = new List<Vector2>() 
        { 
            new Vector2(0, 1), 
            new Vector2(1, 0), 
            new Vector2(-1, 0), 
            new Vector2(0, -1) 
        };
        foreach (Vector2 sondescribe in describeList)
        {
            Vector2 pointson = point + sondescribe;
            if (pointson.x >= 0 && pointson.x < GameMacro.rows && 
                pointson.y >= 0 && pointson.y < GameMacro.columns)
            {
                // Neighbours without an active mask object are left out, so the list can hold
                // fewer than four entries.
                MaskGrid m = GetMaskGrid(pointson);
                if (m!=null)
                {
                    statusList.Add(m);
                }            
            }
        }
        return statusList;
    }

    /// <summary>
    /// 得到上下左右和对角线上的网格
    /// </summary>
    /// <returns>The point surroundings pos.</returns>
    public static List<Vector2> GetPointSurrsPos(Vector2 pos)
    {
        List<Vector2> statusList = new List<Vector2>();
        List<Vector2> describeList = new List<Vector2>() 
        {
                    new Vector2(0, 1), 
                    new Vector2(1, 0), 
                    new Vector2(-1, 0), 
                    new Vector2(0, -1),
                    new Vector2(-1, 1),
                    new Vector2(1, 1),
                    new Vector2(-1, -1),
                    new Vector2(1, -1)
        };
        foreach (Vector2 sondescribe in describeList)
        {
            Vector2 pointson = pos + sondescribe;
            // Same bounds as GetPointLIRByMool plus the four diagonals: a corner cell gets 3
            // positions and an inner cell gets 8.
            if (pointson.x >= 0 && pointson.x < GameMacro.rows && pointson.y >= 0 && pointson.y < GameMacro.columns)
            {
                statusList.Add(pointson);
            }
        }
        return statusList;
    }

    /// <summary>
    /// 得到上下左右和对角线上的网格MaskGrid
    /// </summary>
    /// <returns>The point surroundings pos.</returns>
    public static List<MaskGrid> GetPointSurrsmaskGrid(Vector2 pos)
    {
        List<MaskGrid> statusList = new List<MaskGrid>();
        List<Vector2> describeList = new List<Vector2>()
        {
            new Vector2(0, 1),
            new Vector2(1, 0),
            new Vector2(-1, 0),
            new Vector2(0, -1),
            new Vector2(-1, 1),
            new Vector2(1, 1),
            new Vector2(-1, -1),
            new Vector2(1, -1)
        };
        foreach (Vector2 sondescribe in describeList)
        {
            Vector2 pointson = pos + sondescribe;
            if (pointson.x >= 0 && pointson.x < GameMacro.rows 
                && pointson.y >= 0 && pointson.y < GameMacro.columns)
            {
                MaskGrid t = GetMaskGrid(pointson);
                // Neighbours without an active mask are skipped.
                if (t != null)
                {
                    statusList.Add(t);
                }
            }
        }
        return statusList;
    }


    /// <summary>
    /// 在格子周围开启一定范围的格子
    /// </summary>
    /// <param name="row">格子坐标的行号</param>
    /// <param name="col">格子坐标的列号</param>
    /// <param name="open">是否设置周边所有格子的可视性（true为开放所有范围，false为压制所有范围）</param>
    /// <param name="mask">是否开启遮罩层（false为显示街区，true为还原遮罩时显示遮罩）</param>
    /// <param name="ab">怪物超级大光圈</param>
    /// <param name="isIgnore">显示掩盖</param>
    protected static void AdjustMaskGridState(int row, int col, bool open, bool mask, bool ab, bool isIgnore)
    {
        // 不在区域内
        if (row < 0 || row >= GameMacro.rows) return;
        // Column limits come from GameData for each row, so a row can start at an offset and have
        // its own length; cells outside them are ignored.
        if (col < GameData.GetMapGridRowOffset(row) || col >= GameData.GetMapGridCols(row)) return;

        string gridName = MaskGrid.GetMaskObjName(row, col);
        GameObject gridObj = GameObject.Find(gridName);
        // Missing or inactive mask objects are left alone, so a cell already opened is not
        // affected.
        if (gridObj && gridObj.activeSelf)
        {
            MaskGrid grid = MaskGrid.GetScriptComponent(gridObj);
            if (grid)
            {
                Hero h = Hero.GetInstance();

                // While the hero has the invisible state, every mask reached is forced to eUnblock
                // and none of the rules below apply.
                if (h!=null && h.HasBehaviorState(ActorBuffState.eInvisible))
                {
                    grid.gridState = GridState.eUnblock;
                    grid.ChangeGameStateForBlockGrid(GridState.eUnblock);
                }
                else
                {
                    // 增加可视范围（主角，怪）
                    if (open && mask)
                    {
                        // 更新被遮罩的格子状态，并保存之前的状态
                        if (grid.gridState == GridState.eMask || grid.gridState == GridState.eUnblock)
                        {
                            // open with mask saves the visible state in preState and covers the
                            // cell with eBlock; the early return keeps the opening branch below
                            // from undoing it.
                            grid.preState = grid.gridState;
                            grid.gridState = GridState.eBlock;
                            grid.ChangeGameStateForBlockGrid(GridState.eBlock);
                            return;
                        }
                    }
                    // 开启
                    if ((open && !mask) || (!open && grid.gridState != GridState.eFree) || isIgnore)
                    {
                        // 临时屏蔽遮罩效果开关
                        if (AllGridBlockAffix.isEnable)
                        {
                            // With AllGridBlockAffix enabled the cell is set to eBlock, and
                            // preState records eUnblock so a later restore shows it, unless a
                            // blocking monster is adjacent.
                            if (!ab)
                            {
                                if (!IsMonsterSurrounding(row, col))
                                {
                                    grid.preState = GridState.eUnblock;
                                }
                            }
                            else
                            {
                                // In the ab pass, an existing eMask in preState is also kept.
                                if (!IsMonsterSurrounding(row, col) && (grid.preState != GridState.eMask))
                                {
                                    grid.preState = GridState.eUnblock;
                                }
                            }
                            grid.gridState = GridState.eBlock;
                        }
                        else // 原来逻辑
                        {
                            // 先判断是否要改变属性可视性
                            if (!IsMonsterSurrounding(row, col) || isIgnore)
                            {
                                // preState 会残留上一次状态，记忆功能
                                if (grid.preState != GridState.eUnknow)
                                {
                                    // A remembered state is applied first, then preState is
                                    // cleared to eUnknow so it is restored only once.
                                    grid.gridState = grid.preState;
                                    grid.preState = GridState.eUnknow;
                                }

                                // The first pass (ab false) always ends unblocked; the ab pass
                                // keeps the restored state, so a preState of eMask stays eMask.
                                if (!ab)
                                {
                                    grid.gridState = GridState.eUnblock;
                                }
                                // 更新动画状态
                                grid.ChangeGameStateForBlockGrid(grid.gridState);
                            }
                            else if(!ab)
                            {
                                // A blocking monster beside the cell leaves it unchanged, but
                                // eUnblock is stored in preState so a later restoring call opens
                                // it.
                                grid.preState = GridState.eUnblock;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hero.GetInstance() is dereferenced, so a hero must exist. The hero type's area offsets are
    /// applied around (row, col) with ab false; when open is set, the eight directions are run
    /// again with ab equal to !mask.
    /// </summary>
    public static Vector2[] RenovateMatrixSurroundings(int row, int col, bool open, bool mask, bool isIgnore = false)
    {
        bool ab = false;
        // 设置此位置(蜂巢)为可见
        int[,] areaSurrounding = Hero.GetBigGuangQuan(Hero.GetInstance().heroType);
        // One entry per offset row, including positions off the map that AdjustMaskGridState
        // skipped; offset (1, -1) at (3, 4) records (4, 3).
        Vector2[] areas = new Vector2[areaSurrounding.GetLength(0)];
        for (int i = 0; i < areaSurrounding.GetLength(0); ++i)
        {
            // 这块范围增加或者减少可见
            AdjustMaskGridState(row + areaSurrounding[i, 0], col + areaSurrounding[i, 1], open, mask, ab, isIgnore);
            // 用来记录处理过的格子范围
            areas[i] = new Vector2(row + areaSurrounding[i, 0], col + areaSurrounding[i, 1]);
        }

        // 怪
        if (open)
        {
            if (!mask)
            {
                // ab is true only for a call that opens without mask.
                ab = true;
            }
            for (int i = 0; i < GameMacro.eightDirections.GetLength(0); i++)
            {
                AdjustMaskGridState(row + GameMacro.eightDirections[i, 0], col + GameMacro.eightDirections[i, 1], open, mask, ab, isIgnore);
            }
        }
        // Cells touched only by the eight-direction pass are not in the returned array.
        return areas;
    }

    /// <summary>
    /// 判断格子上是否有阻挡的近战怪物
    /// </summary>
    /// <param name="row">Row.</param>
    /// <param name="col">Col.</param>
    public static bool IsMonster(int row, int col)
    {
        // 不在区域内
        if (row < 0 || row >= GameMacro.rows) return false;
        // Cells outside the per-row map limits never hold a blocking monster.
        if (col < GameData.GetMapGridRowOffset(row) || col >= GameData.GetMapGridCols(row)) return false;

        string gridName = MonsterBase.GetMonsterObjName(row, col);
        GameObject gridObj = GameObject.Find(gridName);
        // The monster is found through the object name for this cell.
        Monster monster = Actor.GetActorComponent(gridObj) as Monster;

        if (monster != null)
        {
            // 睡眠、石化或不阻挡的怪物不算
            if (monster.rangeMode == AttackRange.eClose
                && !monster.HasDebuffState(ActorDebuffState.eSleep)
                && !monster.HasDebuffState(ActorDebuffState.ePetrochemical)
                && !monster.HasBehaviorState(ActorBehaviorState.eUnblock))
            {
                // Only close-range monsters that are not asleep, not petrified and not flagged
                // eUnblock count; a ranged monster never does.
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断格子周围是否有阻挡的怪物
    /// </summary>
    /// <param name="row">Row.</param>
    /// <param name="col">Col.</param>
    public static bool IsMonsterSurrounding(int row, int col)
    {
        bool isMonster = false;
        for (int i = 0; i < GameMacro.eightDirections.GetLength(0); i++)
        {
            // Stops at the first blocking neighbour; IsMonster range-checks each offset cell.
            if (IsMonster(row + GameMacro.eightDirections[i, 0], col + GameMacro.eightDirections[i, 1]))
            {
                isMonster = true;
                break;
            }
        }
        return isMonster;
    }

    /// <summary>
    /// 判断格子上是否既没有遮罩也没有怪物
    /// </summary>
    /// <param name="row">Row.</param>
    /// <param name="col">Col.</param>
    public static bool IsAbsence(int row, int col)
    {
        // 不在区域内
        if (row < 0 || row >= GameMacro.rows) return false;
        // Off-map cells return false, so the map edge never counts as an empty neighbour.
        if (col < GameData.GetMapGridRowOffset(row) || col >= GameData.GetMapGridCols(row)) return false;

        string maskGridname = MaskGrid.GetMaskObjName(row, col);
        GameObject maskGridObj = GameObject.Find(maskGridname);
        string monstergridname = MonsterBase.GetMonsterObjName(row, col);
        GameObject monstergridobj = GameObject.Find(monstergridname);
        // True only when there is neither an active mask object nor an active monster object with
        // this cell's name.
        if (!maskGridObj && !monstergridobj)
        {
            return true;
        }
        return false;
    }

    //判断周边是否有既没有遮罩也没有怪物的格子
    public static bool cancelShow(int row, int col)
    {
        bool iscnacelshow = false;
        for (int i = 0; i < GameMacro.eightDirections.GetLength(0); i++)
        {
            // True as soon as one neighbour passes IsAbsence.
            if (IsAbsence(row + GameMacro.eightDirections[i, 0], col + GameMacro.eightDirections[i, 1]))
            {
                iscnacelshow = true;
                break;
            }
        }
        return iscnacelshow;
    }

    public static MaskGrid GetMaskGrid(Vector2 pos)
    {
        // A name lookup only; positions off the map find nothing and return null.
        GameObject go = GameObject.Find(MaskGrid.GetMaskObjName((int)pos.x, (int)pos.y));
        if (go == null)
        {
            return null;
        }
        return MaskGrid.GetScriptComponent(go);
    }

    public static bool IsNextToOtherMaskGrid(Vector2 pos, MaskGridBindType bindType)
    {
        int row = (int)pos.x;
        int col = (int)pos.y;
        bool isNext = false;

        for (int i = 0; i < GameMacro.eightDirections.GetLength(0); i++)
        {
            // Off-map positions find no object and are skipped.
            Vector2 otherpos = pos +
                new Vector2(GameMacro.eightDirections[i, 0], GameMacro.eightDirections[i, 1]);
            MaskGrid m = GetMaskGrid(otherpos);
            // Matches on bindType only; the neighbour's state is not checked.
            if (m != null && m.bindType == bindType)
            {
                isNext = true;
                break;
            }
        }

        return isNext;
    }

    /// <summary>
    /// The masks of the 3x3 block centred on pos, the centre included.
    /// </summary>
    public static List<MaskGrid> Get3x3Grids(Vector2 pos)
    {
        List<MaskGrid> maskGrids = GetPointSurrsmaskGrid(pos);
        MaskGrid center = GetMaskGrid(pos);
        if (center != null)
        {
            // The centre mask, when present, goes after the neighbours and so is the last entry.
            maskGrids.Add(center);
        }
        return maskGrids;
    }

    /// <summary>
    /// The cells already opened in the mask map; nothing new is placed on them.
    /// </summary>
    public static List<Vector2> GetInitPosListByIgnoreList(bool[,] maskMap)
    {
        List<Vector2> ignoreList = new List<Vector2>();
        for (int row = 0; row < maskMap.GetLength(0); row++)
        {
            for (int col = 0; col < maskMap.GetLength(1); col++)
            {
                // Cells are listed row by row over the array's own dimensions, not GameMacro's.
                if (maskMap[row, col])
                {
                    ignoreList.Add(new Vector2(row, col));
                }
            }
        }
        return ignoreList;
    }

    /// <summary>
    /// The visible monsters that are alive and stand on a cell with no mask left.
    /// </summary>
    public static List<Monster> GetMonsterListWithoutMultiMask()
    {
        List<Monster> monsters = new List<Monster>();
        foreach (Monster monster in GameData.visiableMonsterList)
        {
            // GetMaskGrid returning null means no active mask object remains on the monster's
            // cell.
            if (monster != null && monster.state != ActorState.eDied && GetMaskGrid(monster.MatrixPos) == null)
            {
                monsters.Add(monster);
            }
        }
        return monsters;
    }

    /// <summary>
    /// Draws the mask above the masks of every row, whose depth is their row.
    /// </summary>
    public static void MoveGridToHeadestLayer(MaskGrid grid)
    {
        // With 10 rows the masks use depths 0 to 9, so depth 10 draws above all of them.
        grid.maskSprite.depth = GameMacro.rows;
    }

    /// <summary>
    /// The covered cells beside an opened cell become clickable, unless a blocking monster stands
    /// next to them.
    /// </summary>
    public static void UpdateNearFourRoundGridState(MaskGrid grid)
    {
        foreach (MaskGrid near in GetPointLIRMaskGridByMool(grid.MatrixPos))
        {
            // Only orthogonal neighbours still in eMask change; eBlock and eFree cells are left
            // untouched.
            if (near.gridState == GridState.eMask && !IsMonsterSurrounding((int)near.MatrixPos.x, (int)near.MatrixPos.y))
            {
                near.gridState = GridState.eUnblock;
                near.ChangeGameStateForBlockGrid(GridState.eUnblock);
            }
        }
    }

    /// <summary>
    /// Each opened cell ends a round: the hero's grid-round affixes work.
    /// </summary>
    public static void CheckRoundGridLuckyCount()
    {
        Hero hero = Hero.GetInstance();
        if (hero != null)
        {
            // With no hero instance, the round passes without running any affix.
            hero.RunGridRoundAffixes();
        }
    }
}
