/*
 * Places objects on a grid of cells and tracks which cells are taken. Each instance keeps its cell
 * in matrixPos, turns it into a local position through MatrixFit, and adds or removes its weight
 * in the shared static table pOccupancyMaskGrids. Placement queries such as DivideScreenWithGrids,
 * IsOccupancy, GetRandomAloneGrid and GetBirthPoints read that table. ResetOccupancyMaskGrids has
 * to run before a map is filled, and it also refills the four spawn directions. Mouse release and
 * hover events go to virtual handlers that subclasses override.
 */
using System.Collections.Generic;
using Archiv;
using DMapControl;
using LuaInterface;
using UnityEngine;

public class GridBase : ObjectBase
{
    /// <summary>
    /// x is the row and y the column, both in pOccupancyMaskGrids and in MatrixFit; the int casts
    /// drop any fractional part wherever it is read.
    /// </summary>
    public Vector2 matrixPos;

    // 默认为唯一方格在上面
    public GridOccupancyType occupancyType = GridOccupancyType.eOccupancyAlone;

    // 每一格子,可以进入的遮罩层格子数量
    public static float[,] pOccupancyMaskGrids = new float[GameMacro.rows, GameMacro.columns];

    // 出生点放置东西, 可以选择方向(四个方向)
    public static List<ToolTipAlignType> spawnAlignList = new List<ToolTipAlignType>();

    public virtual void OnLeftClick()
    {
    }

    public virtual void OnRightClick()
    {
    }

    public virtual void OnCursorOn()
    {
    }

    public virtual void OnCursorOff()
    {
        // Leaving an object restores the normal cursor; an override that skips base.OnCursorOff
        // keeps whatever cursor OnCursorOn set.
        CustomCursor.Instance.Type = CustomCursorType.eNormal;
    }

    /// <summary>
    /// 当鼠标指针移到或移开物体时调用 
    /// </summary>
    /// <param name="isOver"></param>
    public void OnHover(bool isOver)
    {
        // true goes to OnCursorOn and false to OnCursorOff, so subclasses override those two
        // rather than this method.
        if (isOver)
        {
            OnCursorOn();
        }
        else
        {
            OnCursorOff();
        }
    }

    public Vector2 MatrixPos
    {
        get { return matrixPos; }
        set { matrixPos = value; }
    }

    protected override void OnClick()
    {
        // Button 0 is tested first, so if both buttons are released in the same frame only
        // OnLeftClick runs; a call that sees neither button released does nothing.
        if (UnityEngine.Input.GetMouseButtonUp(0))
        {
            OnLeftClick();
        }
        else if (UnityEngine.Input.GetMouseButtonUp(1))
        {
            OnRightClick();
        }
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// 设置已占用
    /// </summary>
    public void SetOccupancyGrid()
    {
        // Adds this object's weight at its current cell; pair it with ResetOccupancyGrid before
        // matrixPos changes, or the old cell stays counted.
        SetOccupancyGrid(matrixPos, occupancyType);
    }

    /// <summary>
    /// 取消已占用
    /// </summary>
    public void ResetOccupancyGrid()
    {
        // Subtracts at the current matrixPos with the current occupancyType, so both must match
        // what the SetOccupancyGrid call used.
        ResetOccupancyGrid(matrixPos, occupancyType);
    }

    /// <summary>
    /// 把格子位置数据转换为实际坐标，返回一个Vector3类型
    /// </summary>
    public virtual void FitPosition()
    {
        Vector3 pos = this.transform.localPosition;
        // Only x and y are replaced; the current local z is passed through unchanged.
        this.transform.localPosition = MatrixFit((int)matrixPos.x, (int)matrixPos.y, pos.z);
    }

    /// <summary>
    /// 把格子位置数据转换为实际坐标，返回一个Vector3类型（火苗专属 比正常物资的坐标偏移（-0.6,-0.6）
    /// </summary>
    public void FitPosition_Torch()
    {
        Vector3 pos = this.transform.localPosition;
        // Same as FitPosition, then shifted back by half a cell width and half a cell height.
        this.transform.localPosition = MatrixFit((int)matrixPos.x, (int)matrixPos.y, pos.z) - new Vector3(GameMacro.gridWidth / 2, GameMacro.gridHeight / 2, 0);
    }

    /// <summary>
    /// 把格子位置数据转换为摄相机坐标，返回一个Vector3类型
    /// </summary>
    public static UnityEngine.Vector3 MatrixFit(int row, int col, float z)
    {
        int startX;
        // Main-scene maps start at gridLeft and gridTop; any other scene type uses the sub-scene
        // origin.
        if (GameData.curSceneType == SceneType.eMain)
        {
            startX = GameMacro.gridLeft;
        }
        else
        {
            startX = GameMacro.subSceneStartForX;
        }
        int startZ;
        if (GameData.curSceneType == SceneType.eMain)
        {
            startZ = GameMacro.gridTop;
        }
        else
        {
            startZ = GameMacro.subSceneStartForZ;
        }
        int stepForX = GameMacro.gridWidth;
        float stepForZ = GameMacro.gridHeight;
        // Columns step along x and rows step down: row 2, col 3 gives (startX + 3 * gridWidth,
        // startZ - 2 * gridHeight, z), so the second origin lands in the y component.
        return new Vector3(startX + col * stepForX, startZ - row * stepForZ, z);
    }

    /// <summary>
    /// 放置占用信息初始化
    /// </summary>
    public static void ResetOccupancyMaskGrids()
    {
        // A fresh rows × columns array drops every earlier Set/Reset, and all cells read 0,
        // meaning free.
        pOccupancyMaskGrids = new float[GameMacro.rows, GameMacro.columns];
        for (int i = 0; i < pOccupancyMaskGrids.GetLength(0); i++)
        {
            for (int j = 0; j < pOccupancyMaskGrids.GetLength(1); j++)
            {
                pOccupancyMaskGrids[i, j] = 0;
            }
        }
        // Refills spawnAlignList so GetBirthPoints can again pick each direction once.
        InitDirectionList();
    }

    protected static void InitDirectionList()
    {
        spawnAlignList = new List<ToolTipAlignType>();
        for (int i = 0; i < 4; ++i)
        {
            // GetBirthPoints switches on eLeft, eRight, eTop and eBottom; a value from these casts
            // that none of its cases match leaves its scan over the whole table.
            spawnAlignList.Add((ToolTipAlignType)i);
        }
    }

    // 指定占用类型， 将地图进行格子分割并返回可用的格子
    public static List<Vector2> DivideScreenWithGrids(GridOccupancyType occupyType)
    {
        // An Alone occupant adds 1 and a Coexist occupant adds 0.0001. The filters below therefore
        // read exactly 0 as empty, values below 1 as holding only coexisting objects, and any
        // non-negative value as acceptable.
        List<Vector2> resList = new List<Vector2>();
        // 必须pOccupancyMaskGrids.GetLength(0) == GameMacro.mapWidthMax
        // 必须pOccupancyMaskGrids.GetLength(1) == GameMacro.mapHeightMax
        // 提前划分格子
        if (occupyType == GridOccupancyType.eOccupancyAlone)
        {
            for (int i = 0; i < pOccupancyMaskGrids.GetLength(0); i++)
            {
                for (int j = 0; j < pOccupancyMaskGrids.GetLength(1); j++)
                {
                    // 这种可以放置在当前格子上
                    if (pOccupancyMaskGrids[i, j] == 0)
                    {
                        // Positions are (row, column) in row-major order; an empty list means
                        // every cell has an occupant.
                        resList.Add(new Vector2(i, j));
                    }
                }
            }
            return resList;
        }
        else if (occupyType == GridOccupancyType.eOccupancyCoexist)
        {
            for (int i = 0; i < pOccupancyMaskGrids.GetLength(0); i++)
            {
                for (int j = 0; j < pOccupancyMaskGrids.GetLength(1); j++)
                {
                    // 这种可以放置在当前格子上
                    if (pOccupancyMaskGrids[i, j] >= 0 && pOccupancyMaskGrids[i, j] < 1)
                    {
                        // Example: a cell holding two Coexist objects reads 0.0002 and is listed;
                        // a cell holding an Alone object reads at least 1 and is skipped.
                        resList.Add(new Vector2(i, j));
                    }
                }
            }
            return resList;
        }
        else if (occupyType == GridOccupancyType.eOccupancyNone)
        {
            for (int i = 0; i < pOccupancyMaskGrids.GetLength(0); i++)
            {
                for (int j = 0; j < pOccupancyMaskGrids.GetLength(1); j++)
                {
                    // 这种可以放置在当前格子上
                    if (pOccupancyMaskGrids[i, j] >= 0)
                    {
                        // Only a negative value, which takes more Reset than Set calls, excludes a
                        // cell here.
                        resList.Add(new Vector2(i, j));
                    }
                }
            }
            return resList;
        }
        // A type matched by none of the three branches yields an empty list.
        return resList;
    }

    public static void SetOccupancyGrid(Vector2 matrixPos, GridOccupancyType occupancyType)
    {
        // In test mode the table is left unchanged; IsOccupancy likewise reports every cell as
        // taken in that mode.
        if (GameData.isTest)
        {
            return;
        }
        if (occupancyType == GridOccupancyType.eOccupancyCoexist)
        {
            // Coexisting objects add a small weight, so many can share a cell while it stays below
            // 1; eOccupancyNone adds nothing.
            pOccupancyMaskGrids[(int)matrixPos.x, (int)matrixPos.y] += 0.0001f;
        }
        else if (occupancyType == GridOccupancyType.eOccupancyAlone)
        {
            // Adding 1 makes the cell fail the == 0 checks in DivideScreenWithGrids, IsOccupancy
            // and GetBirthPoints.
            pOccupancyMaskGrids[(int)matrixPos.x, (int)matrixPos.y]++;
        }
    }

    public static void ResetOccupancyGrid(Vector2 matrixPos, GridOccupancyType occupancyType)
    {
        if (GameData.isTest)
        {
            return;
        }
        if (occupancyType == GridOccupancyType.eOccupancyCoexist)
        {
            // Subtracts the same weight SetOccupancyGrid adds for this type; a position outside
            // rows × columns throws IndexOutOfRangeException.
            pOccupancyMaskGrids[(int)matrixPos.x, (int)matrixPos.y] -= 0.0001f;
        }
        else if (occupancyType == GridOccupancyType.eOccupancyAlone)
        {
            pOccupancyMaskGrids[(int)matrixPos.x, (int)matrixPos.y]--;
        }
    }

    public static bool IsOccupancy(Vector2 matrix, GridOccupancyType occupyType)
    {
        if (GameData.isTest)
        {
            // Test mode reports every cell as occupied, whatever the type.
            return true;
        }
        switch (occupyType)
        {
            case GridOccupancyType.eOccupancyNone:
                // eOccupancyNone objects never count as blocked.
                return false;

            case GridOccupancyType.eOccupancyCoexist:
                // Coexist is blocked once the cell holds an Alone occupant or the value has gone
                // negative: 0.0003 is free, 1.0001 is taken.
                if (pOccupancyMaskGrids[(int)matrix.x, (int)matrix.y] >= 0 && pOccupancyMaskGrids[(int)matrix.x, (int)matrix.y] <= 0.9999f)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            case GridOccupancyType.eOccupancyAlone:
                // Alone needs a completely empty cell, so even one Coexist object (0.0001) counts
                // as occupied.
                if (pOccupancyMaskGrids[(int)matrix.x, (int)matrix.y] == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            default:
                // Types not listed are treated as occupied.
                return true;
        }
    }

    // 指定占用类型，随机获取一个格子
    public static Vector2 GetRandomAloneGrid(GridOccupancyType occupyType)
    {
        // Picks uniformly from the cells DivideScreenWithGrids accepts; the int overload of
        // Random.Range excludes its upper bound, so every index is valid.
        List<Vector2> randoms = DivideScreenWithGrids(occupyType);
        if (randoms.Count == 0)
        {
            // If no cell qualifies, Vector2.zero is returned.
            return Vector2.zero;
        }
        return randoms[Random.Range(0, randoms.Count)];
    }

    // 生成出生点 根据优先级（上左右下）获取一个最优放置点, 怪物只能通过四个方向进入大厅区，不能通过上下方向到达左右出口
    // 左右出口的设定更优先，因此不能使左右两侧被属于同一组的怪物堵死
    public static List<Vector2> GetBirthPoints()
    {
        if (spawnAlignList.Count == 0)
        {
            // After four calls since the last InitDirectionList the list is empty, and null is
            // returned instead of an empty list.
            return null;
        }
        List<Vector2> result = new List<Vector2>();
        // width and height start as the last valid index of each dimension; the switch then
        // narrows the scan to one edge.
        int width = pOccupancyMaskGrids.GetLength(0) - 1;
        int height = pOccupancyMaskGrids.GetLength(1) - 1;
        int startW = 0;
        int startH = 0;
        // 随机抽取一方向
        int index = Random.Range(0, spawnAlignList.Count);
        ToolTipAlignType alignType = spawnAlignList[index];
        // Removing the chosen direction makes each later call use a different edge.
        spawnAlignList.RemoveAt(index);
        switch (alignType)
        {
            // 生成区域- 左出口一列 下 上出口一行 x+1 -1的判断是为了过滤出口
            case ToolTipAlignType.eLeft:
                // Left: only first index 0, with second indices 1 to last-1, so both corners are
                // left out; in a 10 × 8 table that is x = 0, y = 1..6.
                width = startW;
                ++startH;
                --height;
                break;
            case ToolTipAlignType.eRight:
                // Right: only the last first index, with corners excluded as for eLeft.
                startW = width;
                ++startH;
                --height;
                break;
            case ToolTipAlignType.eTop:
                // Top: the last second index, with first indices 1 to last-1.
                startH = height;
                ++startW;
                --width;
                break;
            case ToolTipAlignType.eBottom:
                // Bottom: second index 0, with first indices 1 to last-1.
                height = startH;
                ++startW;
                --width;
                break;
        }
        // The bounds are inclusive because width and height hold indices, not counts.
        for (int x = startW; x <= width; ++x)
        {
            for (int y = startH; y <= height; ++y)
            {
                // Only completely empty cells qualify; an edge with none yields an empty list, not
                // null.
                if (pOccupancyMaskGrids[x, y] == 0)
                {
                    result.Add(new Vector2(x, y));
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 刷新范围
    /// </summary>
    public virtual void UpdateGrids(bool isMonster = false, bool isAlive = false, bool isIgnore = false)
    {
        // Replay mode and the arena sub-scene leave the masks as they are.
        if (GameData.isReplayerMode || GameData.curSceneType == SceneType.eSubArena) // 竞技回放、竞技不刷新
        {
            return;
        }
        // isMonster and isAlive become the open and mask flags of RenovateMatrixSurroundings; the
        // positions it processed are then handed to MaskControl to open around this cell.
        Vector2[] array = GridWork.RenovateMatrixSurroundings((int)matrixPos.x, (int)matrixPos.y, isMonster, isAlive, isIgnore);
        MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, array);
    }
}
