/// <summary>
/// Generic base for skill tables, mapping id and a skill name and detail in Chinese and English; T
/// is the concrete row type.
/// </summary>
[DBTableAttr("table_name")]
public class SkillAttributeBase<T> : DbObjectBase<T>
{
    // ID
    [DBFieldAttr("id")]
    public int id;
    // 名称
    [DBFieldAttr("name")]
    public string skillName;
    // 名称英文
    [DBFieldAttr("name_en")]
    public string skillNameEn;
    // 说明
    [DBFieldAttr("detail")]
    public string skillDetail;
    // 说明英文
    [DBFieldAttr("detail_en")]
    public string skillDetailEn;
}
