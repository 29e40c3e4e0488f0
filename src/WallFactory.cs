/*
 * Builds the wall border around a board of GameMacro.rows by GameMacro.columns cells, plus six
 * loose walls outside it. Generate makes one piece per column along the top and bottom and one per
 * row on the left and right, then the four corners, and keeps them in static lists and fields.
 * GenerateSpaceWall runs last because it reads the corner positions. DisplayWall later looks up
 * those stored pieces by a cell's position and hides their masks, so it must only run after
 * Generate.
 */
using UnityEngine;
using System.Collections.Generic;

public class WallFactory
{
    /// <summary>
    /// Set by Generate; GenerateSpaceWall measures its area from their positions and DisplayWall
    /// hides their masks.
    /// </summary>
    public static GameObject leftTop;
    public static GameObject rightTop;
    public static GameObject leftBottom;
    public static GameObject rightBottom;

    /// <summary>
    /// Edge pieces in board order: topList and bottomList are indexed by column, leftList and
    /// rightList by row, which DisplayWall relies on.
    /// </summary>
    public static List<GameObject> topList = new List<GameObject>();
    public static List<GameObject> bottomList = new List<GameObject>();
    public static List<GameObject> leftList = new List<GameObject>();
    public static List<GameObject> rightList = new List<GameObject>();

    /// <summary>
    /// Loads the prefab by resource path and places a copy named wall under the scene object named
    /// parentLayer, at pos with unit scale; that object must exist, as the Find result is used
    /// unchecked.
    /// </summary>
    protected static GameObject GenerateInst(string prefabName, string parentLayer, Vector3 pos)
    {
        GameObject obj = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
        GameObject tmp = (GameObject)GameObject.Instantiate(obj);
        tmp.name = "wall";
        tmp.transform.parent = GameObject.Find(parentLayer).transform;
        tmp.transform.localPosition = pos;
        tmp.transform.localScale = Vector3.one;
        tmp.SetActive(true);

        return tmp;
    }

    protected static void SetWallSprite(GameObject obj)
    {
        // Integer Random.Range excludes its upper bound, so this picks wall_01, wall_02 or
        // wall_03.
        int r = Random.Range(1, 4);
        string spriteName = "wall_0" + r.ToString();
        SetBg(obj, spriteName);
    }

    /// <summary>
    /// Replaces the wall picture with column_01 to column_03. Only when needTorch is set are matrix
    /// and position read: a fire effect is made at position, kept inactive and handed to the
    /// MaskGrid at matrix with a FireTorch bound to it; with no MaskGrid there, the torch stays
    /// inactive and unbound.
    /// </summary>
    protected static void SetColumnSprite(GameObject obj, bool needTorch, Vector2 matrix, Vector3 position)
    {
        int r = Random.Range(1, 4);
        string spriteName = "column_0" + r.ToString();
        SetBg(obj, spriteName);

        if (needTorch)
        {
            //火把特效
            GameObject torch = SkillFxManager.CreateFire(position);
            torch.SetActive(false);

            MaskGrid mask = GridWork.GetMaskGrid(matrix);
            if (mask)
            {
                mask.torch = torch;
                FireTorch script = torch.AddComponent<FireTorch>();
                script.bindMask = mask;
            }
        }
    }

    protected static UISprite SetBg(GameObject obj, string spriteName)
    {
        // Child 0 of the prefab holds the picture; the sprite is returned so corners can size
        // their mask to it.
        UISprite uiSprite = obj.transform.GetChild(0).gameObject.GetComponent<UISprite>();
        uiSprite.spriteName = spriteName;
        uiSprite.MakePixelPerfect();

        return uiSprite;
    }

    protected static void SetMask(GameObject obj, UISprite wallSprite)
    {
        // Child 1 takes the picture's width and height; only the corners call this, right after
        // SetBg.
        UISprite uiSprite = obj.transform.GetChild(1).gameObject.GetComponent<UISprite>();
        uiSprite.width = wallSprite.width;
        uiSprite.height = wallSprite.height;
    }

    protected static void DisplayMask(GameObject obj, bool display = true)
    {
        // The child is looked up by the name mask and used without a check, so the prefab must
        // contain one.
        Transform t = obj.transform.FindChild("mask");
        UISprite uiSprite = t.GetComponent<UISprite>();
        uiSprite.gameObject.SetActive(display);
    }

    protected static List<int> GenerateColumn(int gridCount)
    {
        List<int> columnPosList = new List<int>();

        // Edge indexes that get a column for a side of gridCount cells: 5 gives 2, 6 gives 1 and
        // 4, 8 gives 2 and 5, and any other count gives an empty list, so that side has no
        // columns.
        if (gridCount == 5)
        {
            columnPosList.Add(2);
        }
        else if (gridCount == 6)
        {
            columnPosList.Add(1);
            columnPosList.Add(4);
        }
        else if (gridCount == 8)
        {
            columnPosList.Add(2);
            columnPosList.Add(5);
        }

        return columnPosList;
    }

    public static void Generate(bool withMask)
    {
        // Cleared so a second call fills the lists only with the new pieces; earlier objects are
        // not removed here.
        topList.Clear();
        bottomList.Clear();
        leftList.Clear();
        rightList.Clear();

        // Top and bottom use the column count, left and right the row count; e.g. with 6 columns,
        // top and bottom pieces 1 and 4 become columns.
        List<int> columnPosWithColIndex = GenerateColumn(GameMacro.columns);

        List<int> columnPosWithRowIndex = GenerateColumn(GameMacro.rows);

        for (int i = 0; i < GameMacro.columns; ++i)
        {
            GameObject wallTop = GenerateInst(GameData.GetBattlePath("wall"), "battleLayer0", MaskGrid.MatrixFit(-1, i, 0) + new Vector3(0, 5, 0));
            SetWallSprite(wallTop);
            topList.Add(wallTop);

            // Only top pieces get a torch, 10 units above the piece and bound to the mask of row
            // 0, column i.
            if (columnPosWithColIndex.IndexOf(i) != -1)
            {
                //添加柱子效果
                SetColumnSprite(wallTop, true, new Vector2(0, i), wallTop.transform.localPosition + new Vector3(0, 10, 0));
            }

            // Without masks the pieces show at once; with masks they stay covered until
            // DisplayWall uncovers them.
            if (withMask == false)
                DisplayMask(wallTop, false);
        }

        for (int i = 0; i < GameMacro.columns; ++i)
        {
            GameObject wallBottom = GenerateInst(GameData.GetBattlePath("wall"), "battleLayer0", MaskGrid.MatrixFit(GameMacro.rows, i, 0) + new Vector3(0, -5, 0));
            // Bottom, left and right pieces reuse the same prefab turned by 180, 90 and -90
            // degrees, each set 5 units outward from the board.
            wallBottom.transform.Rotate(new Vector3(0, 0, 180));
            SetWallSprite(wallBottom);
            bottomList.Add(wallBottom);

            if (columnPosWithColIndex.IndexOf(i) != -1)
            {
                SetColumnSprite(wallBottom, false, Vector2.zero, Vector3.zero);
            }

            if (withMask == false)
                DisplayMask(wallBottom, false);
        }
        for (int i = 0; i < GameMacro.rows; ++i)
        {
            GameObject wallLeft = GenerateInst(GameData.GetBattlePath("wall"), "battleLayer0", MaskGrid.MatrixFit(i, -1, 0) + new Vector3(-5, 0, 0));
            wallLeft.transform.Rotate(new Vector3(0, 0, 90));
            SetWallSprite(wallLeft);
            leftList.Add(wallLeft);

            if (columnPosWithRowIndex.IndexOf(i) != -1)
            {
                SetColumnSprite(wallLeft, false, Vector2.zero, Vector3.zero);
            }

            if (withMask == false)
                DisplayMask(wallLeft, false);
        }

        for (int i = 0; i < GameMacro.rows; ++i)
        {
            GameObject wallRight = GenerateInst(GameData.GetBattlePath("wall"), "battleLayer0", MaskGrid.MatrixFit(i, GameMacro.columns, 0) + new Vector3(5, 0, 0));
            wallRight.transform.Rotate(new Vector3(0, 0, -90));
            SetWallSprite(wallRight);
            rightList.Add(wallRight);

            if (columnPosWithRowIndex.IndexOf(i) != -1)
            {
                SetColumnSprite(wallRight, false, Vector2.zero, Vector3.zero);
            }

            if (withMask == false)
                DisplayMask(wallRight, false);
        }

        GameObject wall;
        UISprite uiSprite;

        //生成四个拐角
        //leftTop
        wall = GenerateInst(GameData.GetBattlePath("wall"), "battleLayer0", MaskGrid.MatrixFit(-1, -1, 0) + new Vector3(-5, 5, 0));
        // All four corners use corner_01, turned 0, -90, 90 and 180 degrees after the mask is
        // sized; the rightBottom sprite left in uiSprite supplies the atlas for GenerateSpaceWall.
        uiSprite = SetBg(wall, "corner_01");
        SetMask(wall, uiSprite);
        leftTop = wall;
        if (withMask == false)
            DisplayMask(wall, false);

        //rightTop
        wall = GenerateInst(GameData.GetBattlePath("wall"), "battleLayer0", MaskGrid.MatrixFit(-1, GameMacro.columns, 0) + new Vector3(5, 5, 0));
        uiSprite = SetBg(wall, "corner_01");
        SetMask(wall, uiSprite);
        wall.transform.Rotate(new Vector3(0, 0, -90));
        rightTop = wall;
        if (withMask == false)
            DisplayMask(wall, false);
        //leftBottom
        wall = GenerateInst(GameData.GetBattlePath("wall"), "battleLayer0", MaskGrid.MatrixFit(GameMacro.rows, -1, 0) + new Vector3(-5, -5, 0));
        uiSprite = SetBg(wall, "corner_01");
        SetMask(wall, uiSprite);
        wall.transform.Rotate(new Vector3(0, 0, 90));
        leftBottom = wall;
        if (withMask == false)
            DisplayMask(wall, false);

        //rightBottom
        wall = GenerateInst(GameData.GetBattlePath("wall"), "battleLayer0", MaskGrid.MatrixFit(GameMacro.rows, GameMacro.columns, 0) + new Vector3(5, -5, 0));
        uiSprite = SetBg(wall, "corner_01");
        SetMask(wall, uiSprite);
        wall.transform.Rotate(new Vector3(0, 0, 180));
        rightBottom = wall;
        if (withMask == false)
            DisplayMask(wall, false);

        //生成额外墙壁
        GenerateSpaceWall(uiSprite.atlas);
    }

    /// <summary>
    /// Uncovers the outer pieces next to a cell, with x as row and y as column; an inner cell
    /// matches no branch. A corner cell matches three: e.g. on a 6 by 6 board, cell (0,5) hides
    /// rightList[0], topList[5] and rightTop.
    /// </summary>
    public static void DisplayWall(Vector2 matrixPos)
    {
        //最外层墙壁增加mask
        //left
        if (matrixPos.y == 0 && matrixPos.x <= GameMacro.rows - 1)
        {
            // The upper-bound checks keep the index inside lists that hold exactly rows or columns
            // pieces.
            GameObject wall = leftList[(int)matrixPos.x];
            DisplayMask(wall, false);
        }
        //right
        if (matrixPos.y == GameMacro.columns - 1 && matrixPos.x <= GameMacro.rows - 1)
        {
            GameObject wall = rightList[(int)matrixPos.x];
            DisplayMask(wall, false);
        }
        //top
        if (matrixPos.x == 0 && matrixPos.y <= GameMacro.columns - 1)
        {
            GameObject wall = topList[(int)matrixPos.y];
            DisplayMask(wall, false);
        }
        //bottom
        if (matrixPos.x == GameMacro.rows - 1 && matrixPos.y <= GameMacro.columns - 1)
        {
            GameObject wall = bottomList[(int)matrixPos.y];
            DisplayMask(wall, false);
        }

        //leftTop
        if (matrixPos.y == 0 && matrixPos.x == 0)
        {
            GameObject wall = leftTop;
            DisplayMask(wall, false);
        }
        //rightTop
        if (matrixPos.y == GameMacro.columns - 1 && matrixPos.x == 0)
        {
            GameObject wall = rightTop;
            DisplayMask(wall, false);
        }
        //leftBottom
        if (matrixPos.y == 0 && matrixPos.x == GameMacro.rows - 1)
        {
            GameObject wall = leftBottom;
            DisplayMask(wall, false);
        }
        //rightBottom
        if (matrixPos.y == GameMacro.columns - 1 && matrixPos.x == GameMacro.rows - 1)
        {
            GameObject wall = rightBottom;
            DisplayMask(wall, false);
        }
    }

    public static void GenerateSpaceWall(UIAtlas atlas)
    {
        // Six walls over four areas with at most two per area, so an area is always left to draw
        // from.
        int wallNum = 6;

        //元素装载图层
        GameObject parent = GameData.GetSceneElement("battleLayer0");

        // Nothing is made when the battleLayer0 element is missing.
        if (parent)
        {
            //四个区域的墙壁个数
            int[] countArray = new int[]{0, 0, 0, 0};

            //方位：0上、1左、2下、3右
            List<int> arearIndex = new List<int>()
                {
                    0,
                    1,
                    2,
                    3
                };

            //创建点范围(左上、左下、右上、右下)
            Vector3 leftTopPos = new Vector3(leftTop.transform.localPosition.x - 40, leftTop.transform.localPosition.y + 40, 0);
            // Like leftTopPos, each bound is its corner moved 40 units outward on both axes.
            Vector3 leftBottomPos = new Vector3(leftBottom.transform.localPosition.x - 40, leftBottom.transform.localPosition.y - 40, 0);
            Vector3 rightTopPos = new Vector3(rightTop.transform.localPosition.x + 40, rightTop.transform.localPosition.y + 40, 0);
            Vector3 rightBottomPos = new Vector3(rightBottom.transform.localPosition.x + 40, rightBottom.transform.localPosition.y - 40, 0);

            //已生成的墙壁
            List<GameObject> spaceWallList = new List<GameObject>();

            // Each pass draws an area, counts it and drops it from the draw once it holds two
            // walls; e.g. drawing top twice removes 0, so later walls go left, bottom or right.
            for (int i = 0; i < wallNum; ++i)
            {
                //随机墙壁生成所在方位
                int locationIndex = arearIndex[Random.Range(0, arearIndex.Count)];
                //记录每个位置墙壁数量
                countArray[locationIndex] += 1;

                //同一个方位每个地方最多放置两个墙壁（排除掉了）
                if (countArray[locationIndex] >= 2)
                {
                    arearIndex.Remove(locationIndex);
                }

                //创建墙壁元素到方位上
                string spaceSpriteName = "space_wall_" + Random.Range(1, 5);
                //墙壁对象
                GameObject spaceWall = new GameObject("space_wall_" + i);
                // A bare object with a UISprite from the corners' atlas, showing space_wall_1 to
                // space_wall_4 at its own size.
                UISprite sprSpaceWall = spaceWall.AddComponent<UISprite>();
                sprSpaceWall.atlas = atlas;
                sprSpaceWall.spriteName = spaceSpriteName;
                sprSpaceWall.MakePixelPerfect();

                // Parenting comes before localPosition, so the position set below is relative to
                // the layer.
                spaceWall.transform.parent = parent.transform;
                spaceWall.transform.localScale = Vector3.one;

                //设置墙壁实际位置
                switch (locationIndex)
                {
                    case 0:
                    {
                        // Top area: x anywhere between the top bounds, y 20 to 59 units above
                        // them; the other areas do the same on their own side.
                        spaceWall.transform.localPosition = new Vector3(Random.Range(leftTopPos.x, rightTopPos.x), leftTopPos.y + Random.Range(20, 60), 0);

                        for (int j = 0; j < spaceWallList.Count; ++j)
                        {
                            // At the first earlier wall within 60 units, the new wall moves along
                            // the edge by a random amount up to half the area's width, toward
                            // zero's far side from that wall, then by minus that wall's x; e.g. x
                            // 100, earlier 80, offset 150 gives 100 − 150 − 80 = −130. The new
                            // spot is not tested again.
                            if (Mathf.Abs((spaceWall.transform.localPosition - spaceWallList[j].transform.localPosition).magnitude) <= 60f)
                            {
                                Vector3 offset = new Vector3(Random.Range(0, (rightTopPos.x - leftTopPos.x) / 2), 0, 0);
                                spaceWall.transform.localPosition += spaceWallList[j].transform.localPosition.x > 0 ? -offset : offset;
                                spaceWall.transform.localPosition -= new Vector3(spaceWallList[j].transform.localPosition.x, 0, 0);
                                break;
                            }
                        }

                        break;
                    }

                    case 1:
                    {
                        // Left area: x 20 to 59 units left of the left bound, y between the bottom
                        // and top bounds; a close wall moves it along y the same way.
                        spaceWall.transform.localPosition = new Vector3(leftTopPos.x - Random.Range(20, 60), Random.Range(leftBottomPos.y, leftTopPos.y), 0);

                        for (int j = 0; j < spaceWallList.Count; ++j)
                        {
                            if (Mathf.Abs((spaceWall.transform.localPosition - spaceWallList[j].transform.localPosition).magnitude) <= 60f)
                            {
                                Vector3 offset = new Vector3(0, Random.Range(0, (leftTopPos.y - leftBottomPos.y) / 2), 0);
                                spaceWall.transform.localPosition += spaceWallList[j].transform.localPosition.y > 0 ? -offset : offset;
                                spaceWall.transform.localPosition -= new Vector3(0, spaceWallList[j].transform.localPosition.y, 0);
                                break;
                            }
                        }

                        break;
                    }

                    case 2:
                    {
                        spaceWall.transform.localPosition = new Vector3(Random.Range(leftBottomPos.x, rightBottomPos.x), leftBottomPos.y - Random.Range(20, 60), 0);

                        for (int j = 0; j < spaceWallList.Count; ++j)
                        {
                            if (Mathf.Abs((spaceWall.transform.localPosition - spaceWallList[j].transform.localPosition).magnitude) <= 60f)
                            {
                                Vector3 offset = new Vector3(Random.Range(0, (rightBottomPos.x - leftBottomPos.x) / 2), 0, 0);
                                spaceWall.transform.localPosition += spaceWallList[j].transform.localPosition.x > 0 ? -offset : offset;
                                spaceWall.transform.localPosition -= new Vector3(spaceWallList[j].transform.localPosition.x, 0, 0);
                                break;
                            }
                        }

                        break;
                    }

                    case 3:
                    {
                        spaceWall.transform.localPosition = new Vector3(rightTopPos.x + Random.Range(20, 60), Random.Range(rightBottomPos.y, rightTopPos.y), 0);

                        for (int j = 0; j < spaceWallList.Count; ++j)
                        {
                            if (Mathf.Abs((spaceWall.transform.localPosition - spaceWallList[j].transform.localPosition).magnitude) <= 60f)
                            {
                                Vector3 offset = new Vector3(0, Random.Range(0, (rightTopPos.y - rightBottomPos.y) / 2), 0);
                                spaceWall.transform.localPosition += spaceWallList[j].transform.localPosition.y > 0 ? -offset : offset;
                                spaceWall.transform.localPosition -= new Vector3(0, spaceWallList[j].transform.localPosition.y, 0);
                                break;
                            }
                        }

                        break;
                    }

                }
                // Every wall is recorded, moved or not, so later walls test against it.
                spaceWallList.Add(spaceWall);
            }
        }
    }
}
