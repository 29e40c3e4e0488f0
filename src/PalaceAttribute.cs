/// <summary>
/// A plain holder for palace data. It is not bound to a table.
/// </summary>
public class PalaceAttribute
{
    // 宫殿类型
    public ScenePalaceType type;
    // 宫殿名称
    public string name;
    // 宫殿说明
    public string detail;
    // 符卡名
    public string spriteName;
}
