using System;

/// <summary>
/// Temple prayer data held in memory. Text is stored in two language fields.
/// </summary>
[Serializable]
public class TempleAttribute : Clonable
{
    //编号
    public int id;
    //类型
    public TempleType type;
    //持续回合
    public int round;
    //祷告名称
    public string name = "temple";
    //祷告名称英文
    public string nameEn = "temple";
    //祷告说明
    public string detail = "temple";
    //祷告说明英文
    public string detailEn = "temple";
    //图片名称
    public string spriteName = string.Empty;
}
