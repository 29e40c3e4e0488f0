using UnityEngine;

/// <summary>
/// 开始关卡场景按钮。
/// </summary>
public class MapSelectButton : CommonClickButton
{
}
