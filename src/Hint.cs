/*
 * A hint on a map cell: Start opens the mask cells around it, and a left click shows
 * GameData.curHint's text, calls UpdateShowState(true), hides the object and adds its cell to
 * usableGridList.
 */
using Archiv;
using LuaInterface;
using UnityEngine;

public class Hint : GridBase
{
    protected override void Start()
    {
        base.Start();

        // 提前更新街区
        UpdateGrids(false, false);
    }

    public override void OnLeftClick()
    {
        CommonTooltip.Instance.ShowHintTip(true, Localization.Get("cm_tip"), GameData.curHint.detail
            , Localization.Get("cm_confirm"), null, this);

        GameData.curHint.UpdateShowState(true);
        gameObject.SetActive(false);
        GameData.usableGridList.Add(MatrixPos);

        // 拿起提示获得暗号
        Singleton2Mono<AudioManager>.GetInstance().PlayGetHintSound(0.2f);
    }

    public override void OnRightClick()
    {

    }
}
