/*
 * Holds global layout and gameplay settings as mutable statics. SetGridSize and other code can
 * overwrite them at run time. Derived fields are computed once, from the values declared above
 * them.
 */
using UnityEngine;

public class GameMacro {
    public static int chapterCount = 9;
    public static int levelsPerChapter = 20;
    
    public static int minColumns = 5;
    public static int minRows = 8;
    
    public static int columns = 7;
    public static int rows = 8;
    public static int gridWidth = 40;
    public static int gridHeight = 40;

    public static int gridLeft = -182;
    public static int gridRight = 123;
    public static int gridBottom = -142;
    public static int gridTop = 83;
    
    public static int minPage = 1;
    public static int pageRows = 3;
    public static int pageColumns = 4;
    /// <summary>
    /// This is computed at class initialisation from the two fields above, giving 3 * 4 = 12. Later
    /// changes to pageRows or pageColumns do not update it.
    /// </summary>
    public static int pageSize = pageRows * pageColumns;
    public static int maxPage = 11;
    public static int bagRows = 3;
    public static int bagColumns = 3;
    
    public static float tweenTime = 0.15f;
    public static int minHeroCount = 1;
    public static int maxHeroCount = 3;
    
    public static int minScreenWidth = 1020;
    public static int maxScreenWidth = 1114;
    
    
    public static int heroPanelX = 192;
    public static int heroPanelY = 84;
    public static int heroPanelWidth = 225;

    public static int firstItemY = -52;
    public static int secondItemX = 163;
    public static int secondItemY = -52;
    public static int thirdItemX = 193;
    public static int thirdItemY = 89;
    public static int fourthItemY = 45;
    public static int fifthItemX = 40;
    public static int fifthItemY = -45;
    public static int sixthItemX = 40;

    /// <summary>主场景英雄左边界</summary>
    public static int heroLeftBound = -162;
    public static int heroRightBound = 176;

    /// <summary>
    /// Three star anchors on one row, with x stepping by about 32 units.
    /// </summary>
    public static Vector3 starPosition1 = new Vector3(85f, 178f, 0f);
    public static Vector3 starPosition2 = new Vector3(117f, 178f, 0f);
    public static Vector3 starPosition3 = new Vector3(150f, 178f, 0f);

    public static float fadeTime = 0.5f;
    public static int maxStarLevel = 6;

    //每方向的点位分布
    public static int [,]eightDirections = new int[,]
    {
        { 0, 1}, { 1, 1}, 
        { 1, 0}, { 1,-1}, 
        { 0,-1}, {-1,-1},
        {-1, 0}, {-1, 1}
    };

    /// <summary>
    /// The four straight offsets. They equal the even entries of eightDirections, which alternates
    /// straight and diagonal neighbours in turning order.
    /// </summary>
    public static int[,] straightDirections = new int[,]
    {
        { 0, 1},
        { 1, 0},
        { 0,-1},
        {-1, 0}
    };

    /// <summary>
    /// The four diagonal offsets, equal to the odd entries of eightDirections.
    /// </summary>
    public static int[,] diagonalDirections = new int[,]
    {
        { 1, 1},
        { 1,-1},
        {-1,-1},
        {-1, 1}
    };

    //爱心炸弹的范围, 每行是相对炸弹的(行, 列)偏移
    public static int[,] heartMark = new int[,]
    {
        {-1,-1}, {-1, 1},
        { 0,-2}, { 0,-1}, { 0, 0}, { 0, 1}, { 0, 2},
        { 1,-1}, { 1, 0}, { 1, 1},
        { 2, 0}
    };

    /// <summary>子场景左上格子的位置, 与主场景的gridLeft/gridTop对应</summary>
    public static int subSceneStartForX = -110;
    public static int subSceneStartForZ = 50;

    /// <summary>背包格子总数: 每页bagRows * bagColumns, 共maxPage页</summary>
    public static int ItemCount = maxPage * bagRows * bagColumns;
    /// <summary>
    /// Starts equal to ItemCount, which is 11 pages * 3 * 3 = 99 slots. ItemCount uses the bag
    /// dimensions, not pageRows and pageColumns.
    /// </summary>
    public static int BackpackUnLockSlotCount = ItemCount;
    public static int EquipSlotCount = 12;
    public static int MAX_PROP_BOX = 4;
    public static int unitCount = 3;
    /// <summary>道具掉落几率, DMS每层会改写它</summary>
    public static float PROPS_DROP_RATE = 0.1f;
    public static float g_faceExitSpeedFactor = 1f;

    /// <summary>
    /// Overwrites columns and rows only. minColumns and minRows are not checked here, and the grid
    /// bounds and cell sizes stay unchanged.
    /// </summary>
    public static void SetGridSize(int x, int y){
        columns = x;
        rows = y;
    }
}
