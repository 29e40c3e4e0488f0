/*
 * Finds the suffix templates that may roll on an equipment item at an affix level. The inherited
 * MakeAffixQurey builds the SQL that selects candidate rows. Each row's affixId is then resolved
 * to its EquipSuffixAttribute template.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("equip_suffix_templete")]
public class EquipSuffixTempleteAttribute : EquipBindAffixAttribute<EquipSuffixTempleteAttribute>
{
    public EquipSuffixTempleteAttribute()
    {
    }

    public static List<EquipSuffixAttribute> GetAffixList(int affixLvl, EquipAttribute equip)
    {
        // A null query result leaves the list empty, and ids without a template are skipped.
        List<EquipSuffixTempleteAttribute> templeteList = get_ClassWithSelectSql(MakeAffixQurey(affixLvl, equip));
        List<EquipSuffixAttribute> result = new List<EquipSuffixAttribute>();
        if (templeteList != null)
        {
            foreach (EquipSuffixTempleteAttribute item in templeteList)
            {
                EquipSuffixAttribute affix = EquipSuffixAttribute.getClassWithId(item.affixId);
                if (affix != null)
                {
                    result.Add(affix);
                }
            }
        }

        return result;
    }
}
