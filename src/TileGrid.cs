/*
 * Floor tiles of the board, found by a name built from their matrix position; a left click hands
 * the tile to PropUI.SetGrid. GetUsableTileGridList turns the positions stored in
 * GameData.usableGridList into the tile objects that exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileGrid : GridBase 
{
    public UISprite gridSprite;

    public static string GetGridObjName(int row,int col)
    {
        // Row and column are joined with no separator, e.g. row 2, column 3 gives "grid_23".
        return "grid_" + row.ToString() + col.ToString();
    }

    public static TileGrid GetScriptComponent(GameObject actor)
    {
        return GetScriptComponent(actor,"TileGrid") as TileGrid;
    }

    //根据矩阵坐标寻找对应的瓦砾
    public static TileGrid FindTileGrid(Vector2 matirxPos)
    {
        // The vector's x is the row and y the column, both cast to int; a missing scene object
        // gives null.
        GameObject obj = GameObject.Find(GetGridObjName((int)matirxPos.x,(int)matirxPos.y));

        if (obj == null)
            return null;

        return GetScriptComponent(obj);
    }
    //获取已记录坐标上的瓦砾列表
    public static List<GridBase> GetUsableTileGridList()
    {
        List<GridBase> tileList = new List<GridBase>();

        // Positions in GameData.usableGridList that have no tile object are skipped, so the result
        // can be shorter than the list, or empty.
        foreach(Vector2 v in GameData.usableGridList)
        {
            TileGrid tile = TileGrid.FindTileGrid(v);

            if(tile != null)
                tileList.Add(tile);
        }

        return tileList;
    }

    public override void OnLeftClick()
    {
        PropUI.SetGrid(this);
    }

    public override void OnRightClick()
    {
    }

}
