/*
 * Display-text buff built from an affix or a skill by copying its name and detail in both
 * languages.
 */
using System;
using Random = UnityEngine.Random;

[Serializable]
public class BuffAttribute : Clonable
{
    public string name;
    public string nameEn;
    public string detail;
    public string detailEn;

    public BuffAttribute()
    {
    }

    /// <summary>
    /// Copies the values as they are, so after the affix's ValidateContent, nameEn and detailEn
    /// arrive as null; a null attr throws NullReferenceException.
    /// </summary>
    public static BuffAttribute CreateFromAffix(AffixBaseAttribute attr)
    {
        BuffAttribute buffAttr = new BuffAttribute
        {
            name = attr.affixName,
            nameEn = attr.affixNameEn,
            detail = attr.affixDetail,
            detailEn = attr.affixDetailEn
        };

        return buffAttr;
    }

    public static BuffAttribute CreateFromSkill(SkillBaseAttribute attr)
    {
        BuffAttribute buffAttr = new BuffAttribute
        {
            name = attr.skillName,
            nameEn = attr.skillNameEn,
            detail = attr.skillDetail,
            detailEn = attr.skillDetailEn
        };

        return buffAttr;
    }
}
