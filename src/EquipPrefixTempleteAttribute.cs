/*
 * Finds which equipment affixes may roll on a given item. A generic base class builds a SQL filter
 * from the affix level and the item's type, range, class, subtype, hand and quality. The prefix
 * template class runs that filter against its own table, then turns each matching row's affixId
 * into an EquipPrefixAttribute.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;


[DBTableAttr("table_name")]
public class EquipBindAffixAttribute<T> : DbObjectBase<T>
{
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("affix_id")]	
	public int affixId;

	/// <summary>
	/// Every requirement column must equal either 'eUnknow' or the item's own value, and an item
	/// whose value is eUnknow accepts only affixes with no requirement there. The range filter is
	/// added only for offensive items.
	/// </summary>
	protected static string MakeAffixQurey(int affixLvl, EquipAttribute equip)
	{
		//首先是查出所有符合要求的添加值生成sql语句
		string str = string.Format("SELECT * FROM {0} WHERE req_affix_level <= {1}", get_tableName(),affixLvl);
		if(equip.type == EquipType.eUnknow)
		{	//判断是否为第三种装备
			str += " AND req_equip_type = 'eUnknow'";
		}
		else
			str += " AND (req_equip_type = 'eUnknow' OR req_equip_type = '" + equip.type.ToString() + "')";
		//判断是否为一、二种装备
		if(equip.type == EquipType.eOffensive)
		{
			if(equip.attackRange == AttackRange.eUnknow)
				str += " AND req_weapon_atk_range = 'eUnknow'";
			else
				str += " AND (req_weapon_atk_range = 'eUnknow' OR req_weapon_atk_range = '" + equip.attackRange.ToString() + "')";
		}
		//以下是共有的过滤
		if(equip.classType == EquipClassType.eUnknow)
			str += " AND req_equip_class_type = 'eUnknow'";
		else
			str += " AND (req_equip_class_type = 'eUnknow' OR req_equip_class_type ='" + equip.classType.ToString() + "')";
		
		if(equip.subType == EquipSubType.eUnknow)
			str += " AND req_equip_sub_type = 'eUnknow'";
		else
			str += " AND (req_equip_sub_type = 'eUnknow' OR req_equip_sub_type = '" + equip.subType.ToString() + "')";
		
		if(equip.weaponByHand == WeaponByHand.eUnknow)
			str += " AND req_weapon_by_hand = 'eUnknow'";
		else
			str += " AND (req_weapon_by_hand = 'eUnknow' OR req_weapon_by_hand = '" + equip.weaponByHand.ToString() + "')";
		
		//必须查出所有的确定性的条件（非eUnknow）
		string tmpStr = " AND (req_equip_quality = 'eUnknow'";
		// A magic item accepts affixes requiring magic, rare or unique quality; a rare item
		// accepts rare or unique; a unique item accepts only unique. Any other quality accepts
		// only affixes with no quality requirement.
		switch(equip.quality)
		{
			case EquipQuality.eMagic:
				tmpStr += " OR req_equip_quality = '"+equip.quality.ToString()+"' OR req_equip_quality = 'eRare' OR req_equip_quality = 'eUnique')";
				break;
				
			case EquipQuality.eRare:
				tmpStr += " OR req_equip_quality = '"+equip.quality.ToString()+"' OR req_equip_quality = 'eUnique')";
				break;
				
			case EquipQuality.eUnique:
				tmpStr += " OR req_equip_quality = '"+equip.quality.ToString()+"')";
				break;
			default:
				tmpStr += ")";
				break;
		}
		str += tmpStr;
		return str;
	}
}
//装备的附加值前缀模板
[DBTableAttr("equip_prefix_templete")]
public class EquipPrefixTempleteAttribute : EquipBindAffixAttribute<EquipPrefixTempleteAttribute>
{
	//获取预先设置的配对后的附加值template的集合列表
	public static List<EquipPrefixAttribute> GetAffixList(int affixLvl, EquipAttribute equip)
	{
		// Runs the built filter against this class's table, with affixes allowed up to affixLvl.
		List<EquipPrefixTempleteAttribute> temp = get_ClassWithSelectSql(MakeAffixQurey(affixLvl, equip));
		List<EquipPrefixAttribute> resultList = new List<EquipPrefixAttribute>();
		if(temp != null)
		{	
			foreach(EquipPrefixTempleteAttribute eab in temp)
			{	
				//通过获取的附加值模板的查询相应id获取具体的附加值实体
				EquipPrefixAttribute tmpAttr = EquipPrefixAttribute.getClassWithId(eab.affixId, false);
				if(tmpAttr != null)
				{
					resultList.Add(tmpAttr);
				}
			}
		}
		return resultList;
	}
}
