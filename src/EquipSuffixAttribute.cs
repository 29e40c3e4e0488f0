/*
 * Links rolled suffixes to a user's equipment, mirroring the prefix code. EquipBindSuffixAttribute
 * rows in equip_suffix pair a user equipment id with a suffix template id and the rolled value.
 * GetEquipBindSuffixList turns the stored rows back into localized EquipSuffixAttribute templates
 * pinned to that value. AddEquipSuffix saves one binding per suffix. GenerateTo and GenerateFrom
 * move a template's public fields to and from an AffixBaseAttribute.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

[DBTableAttr("equip_suffix")]
public class EquipBindSuffixAttribute : DbObjectBase<EquipBindSuffixAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("user_equip_id")]
    public int userEquipId;

    [DBFieldAttr("suffix_id")]
    public int suffixId;

    [DBFieldAttr("effect_val")]
    public float effectVal;

    public EquipBindSuffixAttribute()
    {
    }

    public static List<EquipSuffixAttribute> GetEquipBindSuffixList(int userEquipId)
    {
        List<TripleItem> query = new List<TripleItem>();
        query.Add(new TripleItem("user_equip_id", "=", userEquipId.ToString()));

        // A null or mistyped query result becomes an empty list through the null check below.
        List<EquipBindSuffixAttribute> bindSuffixList = get_ClassWithSelectCondition(query) as List<EquipBindSuffixAttribute>;
        List<EquipSuffixAttribute> suffixList = new List<EquipSuffixAttribute>();
        if (bindSuffixList != null)
        {
            foreach (EquipBindSuffixAttribute item in bindSuffixList)
            {
                // Suffix ids with no template are silently dropped.
                EquipSuffixAttribute suffix = EquipSuffixAttribute.getClassWithId(item.suffixId);
				if (suffix != null)
				{
					// The English texts replace the displayed name and detail unless Chinese is
					// forced.
					if (!GameData.forceChinese)
					{
						suffix.affixName = suffix.affixNameEn;
						suffix.affixDetail = suffix.affixDetailEn;
					}

					// The template's range shrinks to the saved roll: effectVal 12 gives minVal =
					// maxVal = 12.
					suffix.maxVal = suffix.minVal = item.effectVal;
					suffixList.Add(suffix);
				}
            }
        }

        return suffixList;
    }

    public static void AddEquipSuffix(int userEquipId, List<EquipSuffixAttribute> suffixList)
    {
        for (int i = 0; i < suffixList.Count; ++i)
        {
            EquipSuffixAttribute suffixItem = suffixList[i];

			EquipBindSuffixAttribute bindSuffixAttr = new EquipBindSuffixAttribute();
			bindSuffixAttr.userEquipId = userEquipId;
			bindSuffixAttr.suffixId = suffixItem.id;
			// Only maxVal is written, so a suffix still carrying a wider range stores its upper
			// bound.
			bindSuffixAttr.effectVal = suffixItem.maxVal;

			// ValidateContent is called only after a successful save.
			if (bindSuffixAttr.updateInstance())
			{
				suffixItem.ValidateContent();
			}
        }
    }
}

/// <summary>
/// Suffix template row, adding the suffix type to the shared affix fields.
/// </summary>
[DBTableAttr("suffix_templete")]
[Serializable]
public class EquipSuffixAttribute : AffixAttributeBase<EquipSuffixAttribute>
{
    [DBFieldAttr("type")]
    public EquipSuffixType type;

    public EquipSuffixAttribute()
    {
    }

    public static AffixBaseAttribute GenerateTo(EquipSuffixAttribute src)
    {
        if (src == null)
        {
            return null;
        }

        AffixBaseAttribute dst = new AffixBaseAttribute();

        // The copied fields are those declared on the destination type, AffixBaseAttribute, static
        // ones included.
        FieldInfo[] fields = dst.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        CommonUtils.CopyFields(fields, null, dst, src);

        return dst;
    }

    public static EquipSuffixAttribute GenerateFrom(AffixBaseAttribute src)
    {
        if (src == null)
        {
            return null;
        }

        EquipSuffixAttribute dst = new EquipSuffixAttribute();

        // Fields come from EquipSuffixAttribute, so the suffix type is part of the copy along with
        // the inherited ones.
        FieldInfo[] srcFields = dst.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
        CommonUtils.CopyFields(srcFields, null, dst, src);

        return dst;
    }
}
