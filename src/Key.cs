/*
 * A key on a map cell: a left click adds one to GameData.KeyCount and hides the key, and a right
 * click shows the key tooltip drawn with its own sprite.
 */
using DMapControl;
using LuaInterface;
using UnityEngine;

public class Key : GridBase
{
    public UISprite sprite;

    public static string GetKeyObjName(int row, int col)
    {
        // Row and column are appended with no separator between them.
        return "key_" + row + col;
    }
    
    public override void OnLeftClick()
    {
        GameData.KeyCount++;
        gameObject.SetActive(false);

        // 拿匙钥 将格子(匙钥的格子)从消失的格子中移除，以防止之前离开格子的时候记录格子会再生成匙钥
        if (GameData.gameMode == GameMode.eDownthrow)
        {
            // Only in eDownthrow mode is this cell taken off the disappeared list.
            DisappearinglScene.RemoveFromDisappearedList(MatrixPos);
        }
    }

    public override void OnRightClick()
    {
        // 打开tips界面，显示密钥介绍
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_key")
                                              , Localization.Get("bt_key_detail"), sprite.atlas, sprite.spriteName
                                              , null, null, false);
    }
}
