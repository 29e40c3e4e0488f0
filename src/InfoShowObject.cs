using UnityEngine;

/// <summary>
/// 伤害显示对象
/// </summary>
public class InfoShowObject
{
    /// <summary>
    /// 显示的位置
    /// </summary>
    public UnityEngine.Vector3 pos;

    /// <summary>
    /// 显示的内容
    /// </summary>
    public string content;

    /// <summary>
    /// 显示的颜色
    /// </summary>
    public UnityEngine.Color color;

    /// <summary>
    /// 如果为回血，表示为true
    /// 缺省为false
    /// </summary>
    public bool isRestore;

    /// <summary>
    /// 是否暴击,缺省为false
    /// </summary>
    public bool isCritical;

    /// <summary>
    /// Only pos, content and color are required; plain damage is the default case.
    /// </summary>
    public InfoShowObject(UnityEngine.Vector3 pos, string content, UnityEngine.Color color, bool isRestore = false, bool isCritical = false)
    {
        this.pos = pos;
        this.content = content;
        this.color = color;
        this.isRestore = isRestore;
        this.isCritical = isCritical;
    }
}
