using UnityEngine;

/// <summary>
/// 供外部挂在UI上的脚本
/// </summary>
public class GodSelectItem : MonoBehaviour
{
    public GodType type;
    public UISprite sprite;
}
