/*
 * Maps one row of the equip_templete table to fields through DBFieldAttr column names and turns
 * rows into runtime EquipAttribute objects. Lookups by id, or of the whole table, go through the
 * DbObjectBase helpers and convert each row by reflection. The price methods change the price
 * column and write it back through the same base class.
 */
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

[DBTableAttr("equip_templete")]
[Serializable()]
public class EquipBaseAttribute : DbObjectBase<EquipBaseAttribute>
{
	[DBFieldAttr("id")]
	public int id;
	
	[DBFieldAttr("name")]
	public string name;
	
	[DBFieldAttr("name_en")]
	public string nameEn;

	[DBFieldAttr("detail")]
	public string detail;
	
	[DBFieldAttr("detail_en")]
	public string detailEn;
	
	[DBFieldAttr("ui_sprite_name")] 
	public string spriteName = "slot_bg_none";
	
	[DBFieldAttr("prefab_name")] 
	public string prefabName;
	
	[DBFieldAttr("quality_level")]
	public int qualityLevel; 
	
	[DBFieldAttr("quality")]	
	public EquipQuality quality = EquipQuality.eNormal;

	//分类0/1/2
	[DBFieldAttr("type")]
	public EquipType type;
	
	//戴的位置
	[DBFieldAttr("slot")]
	public EquipSlot slot;
	
	[DBFieldAttr("weapon_by_hand")]
	public WeaponByHand weaponByHand;
	
	[DBFieldAttr("weapon_atk_range")]
	public AttackRange attackRange;
	
	[DBFieldAttr("weapon_atk_mode")]
	public AttackMode attackMode;
	
	[DBFieldAttr("magic_type")]
	public MagicType magicType;
	
	[DBFieldAttr("class_type")]
	public EquipClassType classType;
	
	[DBFieldAttr("sub_type")]
	public EquipSubType subType;
	
	
	[DBFieldAttr("req_level")]
	public int requiredLevel;
	
	[DBFieldAttr("req_strength")]
	public int requiredStrength;
	
	[DBFieldAttr("req_dex")]
	public int requiredDex;
	
	[DBFieldAttr("req_intelligence")]
	public int requiredIntelligence;
	
	[DBFieldAttr("hp")]
	public int hp;
	
	[DBFieldAttr("dex")]
	public int dex;
	
	[DBFieldAttr("intelligence")]
	public int intelligence;
	
	[DBFieldAttr("strength")]
	public int strength;
	
	[DBFieldAttr("magic")]
	public int magic;
	
	[DBFieldAttr("stamina")]
	public int stamina;
	
	[DBFieldAttr("min_atk")]
	public int minATK;
	
	[DBFieldAttr("max_atk")]
	public int maxATK;
	
	[DBFieldAttr("min_def")]
	public int minDEF;
	
	[DBFieldAttr("max_def")]
	public int maxDEF;
	
	[DBFieldAttr("mf")]
	public int mf;
	
	[DBFieldAttr("hp_rate")]
	public float hpRate;
	
	[DBFieldAttr("dex_rate")]
	public float dexRate;
	
	[DBFieldAttr("int_rate")]
	public float intelligenceRate;
	
	[DBFieldAttr("str_rate")]
	public float strengthRate;
	
	[DBFieldAttr("mp_rate")]
	public float mpRate;
	
	[DBFieldAttr("sta_rate")]
	public float staminaRate;
	
	[DBFieldAttr("hit_rate")]
	public float hitRate;
	
	[DBFieldAttr("dodge_rate")]
	public float dodgeRate;
	
	[DBFieldAttr("blk_rate")]
	public float blkRate;
	
	[DBFieldAttr("critical_rate")]
	public float criticalAtkRate;
	
	[DBFieldAttr("armor_rate")]
	public float armorRate;
	
	[DBFieldAttr("atk_rate")]
	public float atkRate;
	
	[DBFieldAttr("mf_rate")]
	public float mfRate;
	
	[DBFieldAttr("resist_rate")]
	public float resistRate;
	
	[DBFieldAttr("stun_rate")]
	public float stunRate;
	
	/// <summary>
	/// price is the value the update methods change. basePrice is only read, by ResetAllPrice, to
	/// restore price.
	/// </summary>
	[DBFieldAttr("price")]
	public int price;
	
	[DBFieldAttr("base_price")]
	public int basePrice;

	public EquipBaseAttribute()
	{
	}
	
	//当作属性类来用，用反射完成赋值
	public EquipAttribute Convert2EquipAttribute()
	{
		EquipAttribute attr = new EquipAttribute();		
		// Collects the public static and instance fields of EquipAttribute, including public
		// instance fields it inherits. These are passed with this row to CommonUtils.CopyFields to
		// fill the new object.
		FieldInfo[] fis = attr.GetType().GetFields( BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
		
		CommonUtils.CopyFields( fis, (FieldInfo)null, attr, this );

		return attr;
	}
	
	//通过ID返回装备属性类
	public static EquipAttribute GetEquipAttributeById(int id)
	{
		// Returns null when no row has the id; otherwise returns a new EquipAttribute on each
		// call.
		EquipBaseAttribute eb = EquipBaseAttribute.getClassWithId(id, false);
		if(eb != null)
		{
			return eb.Convert2EquipAttribute();
		}
		return null;
	}
	
	//所有数据库装备属性表的反序列化获得所有装备信息
	public static List<EquipAttribute> GetAllEquipAttribuite()
	{
		// Always returns a list, which is empty when the table read gives null or no rows. Each
		// row becomes its own EquipAttribute.
		List<EquipBaseAttribute> ebaList = EquipBaseAttribute.getClassArray(false);
		
		List<EquipAttribute> eqList = new List<EquipAttribute>();
		
		if(ebaList != null && ebaList.Count >0)
		{
			foreach(EquipBaseAttribute eb in ebaList)
			{
				EquipAttribute tmp = eb.Convert2EquipAttribute();	
				if(tmp != null)
					eqList.Add(tmp);			
			}
		}
		return eqList;
	}
	
	public bool UpdatePrice()
	{
		// Raises the price by 10% rounding up, so 7 becomes 8, then saves the row and returns the
		// save result.
		price = Mathf.CeilToInt(price*1.1f);
		return updateInstanceMy();
	}

	public void UpdatePrice(int p)
	{
		price = p;
		// Writes only the price column, passing its name and text value as one pair. The save
		// result is not returned.
		List<CoupleItem> list = new List<CoupleItem>();
		list.Add(new CoupleItem("price",price.ToString()));
		updateInstanceMy(list);
	}
	
	public static bool UpdatePriceById(int id)
	{
		// Returns false when no row has the id.
		EquipBaseAttribute eb = EquipBaseAttribute.getClassWithId(id, false);
		if(eb != null)
		{
			return eb.UpdatePrice();
		}
		return false;
	}

	public static void ResetAllPrice()
	{
		// Restores every row's price to basePrice and saves each row separately.
		List<EquipBaseAttribute> ebaList = EquipBaseAttribute.getClassArray(false);
		foreach(EquipBaseAttribute eb in ebaList)
		{
			eb.price = eb.basePrice;
			eb.updateInstanceMy();
		}
	}
}
