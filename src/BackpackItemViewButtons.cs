using UnityEngine;

/// <summary>
/// 物品视图的按钮
/// </summary>
public class BackpackItemViewButtons : CommonClickButton
{

    /// <summary>
    /// 物品视图节点
    /// </summary>
    public BackpackItemViewInit itemView;

    /// <summary>
    /// 关闭按钮点击事件
    /// </summary>
    public void OnCloseButtonClick() {
        //关闭物品视图
        CloseItemView();
    }

    /// <summary>
    /// 售卖按钮点击事件
    /// </summary>
    public void OnSellButtonClick() {
    }

    /// <summary>
    /// 丢弃按钮点击事件
    /// </summary>
    public void OnDropButtonClick() {
    }

    /// <summary>
    /// 装配按钮点击事件
    /// </summary>
    public void OnWearButtonClick() {
    }

    //关闭物品视图
    private void CloseItemView() {
        // Destroys the whole root object, so the item view must be its own root.
        NGUITools.Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// 添加到熔炉
    /// </summary>
	public void OnAddToFurnaceButtonClick() {
    }
}
