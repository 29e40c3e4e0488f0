/// <summary>
/// A plain holder for a scene star condition and its text.
/// </summary>
public class SceneStarConditionAttribute
{
    // 编号
    public int id;
    // 条件类型
    public SceneStarCondition type;
    // 说明
    public string detail;
}
