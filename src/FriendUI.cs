/*
 * Clicking the friendly hero runs the base click handling, then shows the player's backpack.
 */
using UnityEngine;
using CdEngine;

/// <summary>
/// 显示友方英雄的UI
/// 同时与玩家背包CimueUI交互
/// </summary>
public class FriendUI : ObjectBase
{

    protected override void OnClick()
    {
        base.OnClick();

        BackpackInit.Instance.Show(BackpackType.eBackpack, true);
    }
}
