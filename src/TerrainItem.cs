/*
 * Decorative terrain on the board that opens its own cell as soon as it starts. Init turns on its
 * effect and a random animation, then runs the action for its type. Left clicks do nothing; a
 * right click shows a terrain tooltip built from its sprite.
 */
using UnityEngine;

class TerrainItem : GridBase
{
    public TerrainType type;
    public UISprite sprite;
    public GameObject fxObj;
    public MutiSpriteAnimation spriteAni;

    public static string GetTerrainObjName(int row, int col)
    {
        string objName = "terrain_" + row + col;
        return objName;
    }

    public override void OnLeftClick()
    {
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_terrain"), Localization.Get("bt_terrain_detail"), sprite.atlas, sprite.spriteName, null, null, false);
    }

    protected override void Start()
    {
        Init();
        UpdateGrids(false, false, false);
    }

    /// <summary>
    /// Ignores its parameters and opens only its own cell, with no surrounding cells.
    /// </summary>
    public override void UpdateGrids(bool isMonster = false, bool isAlive = false, bool isIgnore = false)
    {
        MaskControl.instance.OpenGrid((int)matrixPos.x, (int)matrixPos.y, new Vector2[] { });
    }

    public void Init()
    {
        if (this.fxObj != null)
        {
            this.fxObj.SetActive(true);
        }
        if (this.spriteAni != null)
        {
            spriteAni.PlayRandom(false);
        }

        ActionByType();
    }
    protected void ActionByType()
    {
        switch (this.type)
        {
            case TerrainType.eColumn:
                ColumnAction();
                break;
            default:
                break;
        }
    }
    protected void ColumnAction()
    {
    }
}
