/*
 * Static glue between equipment rows and the in-memory tables in GameData. LoadEquipAttribute
 * fills GameData.curEquipList and GameData.equipTypeMap from the base equipment data. Later calls
 * clone entries of equipTypeMap by id to build unique equipment and treasure drops, and
 * HeroDatabase does the same for starting gear. Player equipment writes go through
 * UserHeroEquipAttribute and the prefix and suffix bind tables, and are skipped in the tutorial
 * scene. Affixes come either from the player's bind rows or, for unique equipment, from template
 * rows joined with the affix templates.
 */
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

public class EquipDatabase
{
	public static int AddItem( int heroId, EquipAttribute itemAttribute ) 
	{
		// Returns 0 without writing for a non-positive hero id, a null attribute or the tutorial
		// scene.
		if( heroId <= 0 || itemAttribute == null || GameData.curSceneType == SceneType.eTutorial ) 
		{
			return 0;
		}

		if(itemAttribute.attackMode == AttackMode.eMagicAttack && itemAttribute.magicType == MagicType.eUnknow)
		{
			// Unity's integer Random.Range excludes its upper bound, hence the + 1 so that
			// eThunder can be picked; any value from eFire through eThunder is possible.
			itemAttribute.magicType = (MagicType)Random.Range((int)MagicType.eFire,(int)MagicType.eThunder + 1);
		}

		// The equipment row is written first because its new id is the key the prefix and suffix
		// rows bind to.
		int newItemId = UserHeroEquipAttribute.AddEquip( heroId, itemAttribute );

		EquipBindPrefixAttribute.AddEquipPrefix( newItemId, itemAttribute.prefixList );

		EquipBindSuffixAttribute.AddEquipSuffix( newItemId, itemAttribute.suffixList );

		return newItemId;
	}

	public static void SetEquipState( int equipId, bool isEquiped, bool isBackup, EquipSlot slot )
	{
		if (GameData.curSceneType == SceneType.eTutorial)
		{
			return;
		}

		// An unequipped item cannot be a backup and gets slot eUnknow, whatever slot was passed.
		if(!isEquiped)
		{
			isBackup = false;
		}

		EquipSlot equipSlot = (isEquiped == true)? slot: EquipSlot.eUnknow;

		// A null instance is passed with explicit fields and conditions, and equip_slot is stored
		// as the enum name.
		DbObjectBase<UserHeroEquipAttribute>.updateInstance(null,new List<CoupleItem>() { new CoupleItem("is_equiped", System.Convert.ToInt32(isEquiped).ToString()), new CoupleItem("is_backup", System.Convert.ToInt32(isBackup).ToString()), new CoupleItem("equip_slot", equipSlot.ToString())},new List<CoupleItem>(){new CoupleItem("id", equipId.ToString())});
	}

	// The weapon name random table: count random adjectives, each as its Chinese and its English
	// word, one after the other.
	public static ArrayList GetRandomEquipShortName( int count )
	{
		return GetNamePairs("SELECT name, name_en FROM equip_short_name_templete ORDER BY RANDOM() LIMIT @p0", count.ToString());
	}

	// count random names of the sub type from the same table, as the adjectives are given.
	public static ArrayList GetEquipData( EquipSubType subType, int count )
	{
		return GetNamePairs("SELECT name, name_en FROM equip_name_templete WHERE sub_type = @p0 ORDER BY RANDOM() LIMIT @p1", subType.ToString(), count.ToString());
	}

	static ArrayList GetNamePairs( string sql, params string[] values )
	{
		ArrayList names = new ArrayList();
		SqliteDataReader reader = DbManager.GetInstance().ExecuteQuery(sql, values);
		while (reader.Read())
		{
			names.Add(reader["name"].ToString());
			names.Add(reader["name_en"].ToString());
		}
		reader.Close();
		return names;
	}

	public static EquipAttribute ParserEquipFromReader( SqliteDataReader reader )
	{
		// A unique_equip_templete row: a copy of its base equipment, whose id its affix rows name.
		EquipAttribute itemAttribute = (EquipAttribute)((EquipAttribute)GameData.equipTypeMap[System.Convert.ToInt32(reader["base_equip_id"])]).DeepClone();
		itemAttribute.quality = EquipQuality.eUnique;
		return itemAttribute;
	}

	public static bool LoadEquipAttribute()
	{		
		// Both collections are cleared first so a reload does not duplicate entries; otherwise
		// equipTypeMap.Add would throw on a repeated id.
		GameData.curEquipList.Clear();
		GameData.equipTypeMap.Clear();
		foreach(EquipAttribute equip in EquipBaseAttribute.GetAllEquipAttribuite())
		{
			GameData.curEquipList.Add(equip);
			GameData.equipTypeMap.Add(equip.id,equip);
		}
		return true;
	}

	public static EquipAttribute GetEquipFromUniqueTem( int equipId )
	{
		SqliteDataReader reader = DbManager.GetInstance().SelectWhere("unique_equip_templete",new string[]{"*"},new string[]{"base_equip_id"},new string[]{"="},new string[]{equipId.ToString()});

		if( !reader.HasRows )
		{
			return null;
		}

		// Only the first unique template row with this base id is used.
		if( reader.Read() == false )
		{
			return null;
		}

		EquipAttribute itemAttribute = ParserEquipFromReader(reader);
		// With isUniqueTem true, the affixes come from the unique template tables, keyed by
		// itemAttribute.id.
		LoadPrefixFromUniqueTemFor( ref itemAttribute, true );
		LoadSuffixFromUniqueTemFor( ref itemAttribute, true );

		reader.Close();
		return itemAttribute;
	}

	public static ArrayList GetAllEquipFromUniqueTemAttribute()
	{
		ArrayList itemAttributeList = null;
		SqliteDataReader reader = DbManager.GetInstance().SelectAll("unique_equip_templete");
		// A table with no rows returns null, not an empty list.
		if( !reader.HasRows )
		{
			return null;
		}

		itemAttributeList = new ArrayList();
		while( reader.Read() )
		{
			EquipAttribute itemAttribute = ParserEquipFromReader(reader);
			LoadPrefixFromUniqueTemFor( ref itemAttribute, true );
			LoadSuffixFromUniqueTemFor( ref itemAttribute, true );
			itemAttributeList.Add(itemAttribute);
		}
		reader.Close();

		return itemAttributeList;
	}

	protected static AffixBaseAttribute ParserAffixFromReader( SqliteDataReader reader, bool isPrefix, bool isUniqueTem )
	{
		// The affix template that the row names.
		if( isPrefix )
		{
			// Only the prefix_id or suffix_id column of the joined row is read; the template is
			// fetched again by that id and copied through GenerateTo.
			return EquipPrefixAttribute.GenerateTo(EquipPrefixAttribute.getClassWithId(System.Convert.ToInt32(reader["prefix_id"])));
		}
		return EquipSuffixAttribute.GenerateTo(EquipSuffixAttribute.getClassWithId(System.Convert.ToInt32(reader["suffix_id"])));
	}	

	public static List< EquipPrefixAttribute > GetAllPrefixAttribute()
	{
		return DbObjectBase<EquipPrefixAttribute>.getClassArray();
	}

	public static List< EquipPrefixAttribute > GetPrefixListFromTempleteFor( int level,  EquipAttribute itemAttribute  )
	{
		return  EquipPrefixTempleteAttribute.GetAffixList(level,itemAttribute);
	}

	public static List< EquipSuffixAttribute > GetAllSuffixAttribute()
	{
		return DbObjectBase<EquipSuffixAttribute>.getClassArray();
	}

	public static List< EquipSuffixAttribute > GetSuffixListFromTempleteFor( int level, EquipAttribute itemAttribute  )
	{
		return EquipSuffixTempleteAttribute.GetAffixList( level, itemAttribute );
	}

	public static bool LoadPrefixFor( ref EquipAttribute itemAttribute )
	{
		// Appends to the existing list rather than replacing it, so calling twice adds the affixes
		// twice.
		foreach (EquipPrefixAttribute prefix in EquipBindPrefixAttribute.GetEquipBindPrefixList(itemAttribute.userEquipId)) 
		{
			itemAttribute.prefixList.Add(prefix);
		}

		return true;
	}

	public static bool LoadSuffixFor( ref EquipAttribute itemAttribute )
	{
		foreach ( EquipSuffixAttribute suffix in EquipBindSuffixAttribute.GetEquipBindSuffixList(itemAttribute.userEquipId))
		{
			itemAttribute.suffixList.Add( suffix );
		}

		return true;
	}

	public static bool LoadPrefixFromUniqueTemFor( ref EquipAttribute itemAttribute, bool isUniqueTem )
	{
		// Player affixes are keyed by userEquipId, while unique-template affixes are keyed by the
		// equipment's template id.
		string sql = string.Format("SELECT * FROM equip_prefix INNER JOIN prefix_templete ON equip_prefix.prefix_id = prefix_templete.id WHERE user_equip_id = {0} ", itemAttribute.userEquipId);
		if( isUniqueTem )
		{
			sql = string.Format("SELECT * FROM unique_equip_prefix_templete INNER JOIN prefix_templete ON unique_equip_prefix_templete.prefix_id = prefix_templete.id WHERE equip_id = {0} ", itemAttribute.id );
		}

		SqliteDataReader reader = DbManager.GetInstance().ExecuteQuery(sql);
		// No matching rows gives false and leaves the list unchanged; found affixes are appended
		// to whatever the list already holds.
		if( !reader.HasRows )
		{
			return false;
		}

		while( reader.Read() )
		{
			// A null result from GenerateFrom is skipped rather than added.
			EquipPrefixAttribute prefix = (EquipPrefixAttribute)EquipPrefixAttribute.GenerateFrom(ParserAffixFromReader(reader, true, isUniqueTem));
			if( prefix == null ) 
			{
				continue;
			}

			itemAttribute.prefixList.Add( prefix );
		}
		reader.Close();

		return true;
	}

	public static bool LoadSuffixFromUniqueTemFor( ref EquipAttribute itemAttribute, bool isUniqueTem )
	{
		string sql = string.Format("SELECT * FROM equip_suffix INNER JOIN suffix_templete ON equip_suffix.suffix_id = suffix_templete.id WHERE user_equip_id = {0} ", itemAttribute.userEquipId );
		if( isUniqueTem )
		{
			sql = string.Format("SELECT * FROM unique_equip_suffix_templete INNER JOIN suffix_templete ON unique_equip_suffix_templete.suffix_id = suffix_templete.id WHERE equip_id = {0} ", itemAttribute.id);
		}
		SqliteDataReader reader = DbManager.GetInstance().ExecuteQuery(sql);
		
		if( !reader.HasRows )
		{
			return false;
		}
		
		while( reader.Read() )
		{
			EquipSuffixAttribute suffix = (EquipSuffixAttribute)EquipSuffixAttribute.GenerateFrom(ParserAffixFromReader(reader, false, isUniqueTem));
			if( suffix == null ) 
			{
				continue;
			}
			
			itemAttribute.suffixList.Add( suffix );
		}
		reader.Close();
		
		return true;
	}

	//装备物品：物品装备计算。
	public static void EquipItems(Hero hero,EquipAttribute itemAttribute)
	{
		// Removes the player's equipment row whose id is the item's userEquipId.
		DbObjectBase<UserHeroEquipAttribute>.deleteInstanceWithIndex(itemAttribute.userEquipId);
	}

	protected static void AddTreasureClassToList( int tcId, List<EquipAttribute> itemAttributeList )
	{
		TreasureClassAttribute tcAttr = DataFactory.GetTreasureClassById( tcId );
		// An unknown treasure class id contributes nothing.
		if ( tcAttr == null ) 
		{
			return;
		}

		// Sub treasure classes are expanded recursively into the same list, which flattens nested
		// entries. Each equipment entry is a deep clone, so repeated ids give independent objects.
		foreach ( TCItem obj in tcAttr.itemList ) 
		{
			switch ( obj.itemType ) 
			{
			case TcItemType.eEquip:
				itemAttributeList.Add( (EquipAttribute)((EquipAttribute)GameData.equipTypeMap[obj.itemId]).DeepClone() );
				break;
			case TcItemType.eSubTc:
				AddTreasureClassToList( obj.itemId, itemAttributeList );
				break;
			default:
				break;
			}
		}
	}	

	public static List< EquipAttribute > GetItemListFromTreasureClass( int tcId )
	{
		List< EquipAttribute > itemAttributeList = new List< EquipAttribute >();
		AddTreasureClassToList( tcId, itemAttributeList );

		// Random entries are removed until at most 8 remain: 11 collected items lose 3, and the
		// survivors keep their order.
		while( itemAttributeList.Count > 8 )
		{
			int removeIndex = UnityEngine.Random.Range( 0,itemAttributeList.Count );
			itemAttributeList.RemoveAt( removeIndex );
		}
		return itemAttributeList;
	}
}
