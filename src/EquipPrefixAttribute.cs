/*
 * Links rolled prefixes to a user's equipment. EquipBindPrefixAttribute rows in equip_prefix pair
 * a user equipment id with a prefix template id and the value that was rolled.
 * GetEquipBindPrefixList reads those rows back as localized EquipPrefixAttribute templates
 * carrying the stored value. AddEquipPrefix saves one binding row per prefix through
 * updateInstance. EquipPrefixAttribute is the template row, and GenerateTo and GenerateFrom copy
 * its public fields to and from a plain AffixBaseAttribute.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

[DBTableAttr("equip_prefix")]
public class EquipBindPrefixAttribute : DbObjectBase<EquipBindPrefixAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_equip_id")]
    public int userEquipId;

    [DBFieldAttr("prefix_id")]
    public int prefixId;

    [DBFieldAttr("effect_val")]
    public float effectVal;

    public EquipBindPrefixAttribute()
    {
    }

    public static List<EquipPrefixAttribute> GetEquipBindPrefixList(int userEquipId)
    {
        List<TripleItem> query = new List<TripleItem>();
        query.Add(new TripleItem("user_equip_id", "=", userEquipId.ToString()));

        // The as-cast gives null if the query result is not this list type; the null check below
        // then leaves the result empty instead of throwing.
        List<EquipBindPrefixAttribute> bindPrefixList = get_ClassWithSelectCondition(query) as List<EquipBindPrefixAttribute>;
        List<EquipPrefixAttribute> prefixList = new List<EquipPrefixAttribute>();
        if (bindPrefixList != null)
        {
            foreach (EquipBindPrefixAttribute item in bindPrefixList)
            {
                // A binding whose prefix id has no template is skipped, so the result can be
                // shorter than the number of stored rows.
                EquipPrefixAttribute prefix = EquipPrefixAttribute.getClassWithId(item.prefixId);
				if (prefix != null)
				{
					// Unless Chinese is forced, the English name and detail overwrite the
					// displayed fields on the returned template.
					if (!GameData.forceChinese)
					{
						prefix.affixName = prefix.affixNameEn;
						prefix.affixDetail = prefix.affixDetailEn;
					}

					// Collapses the template's roll range to the saved roll: a row with effectVal
					// 0.15 gives minVal = maxVal = 0.15.
					prefix.maxVal = prefix.minVal = item.effectVal;
					prefixList.Add(prefix);
				}
            }
        }

        return prefixList;
    }

    public static void AddEquipPrefix(int userEquipId, List<EquipPrefixAttribute> prefixList)
    {
        for (int i = 0; i < prefixList.Count; ++i)
        {
            EquipPrefixAttribute prefixItem = prefixList[i];

			EquipBindPrefixAttribute bindPrefixAttr = new EquipBindPrefixAttribute();
			bindPrefixAttr.userEquipId = userEquipId;
			bindPrefixAttr.prefixId = prefixItem.id;
			// Only maxVal is persisted, so a prefix whose range was never collapsed saves its
			// upper bound.
			bindPrefixAttr.effectVal = prefixItem.maxVal;

			// ValidateContent runs on the prefix only when the save reports success; a failed save
			// skips it and the loop moves on.
			if (bindPrefixAttr.updateInstance())
			{
				prefixItem.ValidateContent();
			}
        }
    }
}

/// <summary>
/// Prefix template row, with the prefix type on top of the shared affix fields.
/// </summary>
[DBTableAttr("prefix_templete")]
[Serializable]
public class EquipPrefixAttribute : AffixAttributeBase<EquipPrefixAttribute>
{
    [DBFieldAttr("type")]
    public EquipPrefixType type;

    public EquipPrefixAttribute()
    {
    }

    public static AffixBaseAttribute GenerateTo(EquipPrefixAttribute src)
    {
        if (src == null)
        {
            return null;
        }

        AffixBaseAttribute dst = new AffixBaseAttribute();

        // The field list is taken from the destination type, AffixBaseAttribute, and includes
        // static as well as instance public fields.
        FieldInfo[] srcFields = dst.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        CommonUtils.CopyFields(srcFields, null, dst, src);

        return dst;
    }

    public static EquipPrefixAttribute GenerateFrom(AffixBaseAttribute src)
    {
        if (src == null)
        {
            return null;
        }

        EquipPrefixAttribute dst = new EquipPrefixAttribute();

        // Here the list comes from EquipPrefixAttribute, so it covers the type field as well as
        // the inherited affix fields.
        FieldInfo[] srcFields = dst.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        CommonUtils.CopyFields(srcFields, null, dst, src);

        return dst;
    }
}
