/*
 * Moves hero data between the database, the Hero singleton and the GameData.heroList cache.
 * LoadHero runs LoadHeroClone, which first sets the hero id through LoadHeroAttribute, and then
 * fills item slots, equipment with affixes, and skills. It stops with false at the first failing
 * step, leaving the hero partly filled. The tutorial scene uses hero id 5 and its template data
 * instead of the user's records. Unlock state follows each hero's unlockLvl compared with
 * GameData.MaxPastLevel.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

public class HeroDatabase
{
	//将临时对象存储到数据库
	public static bool AddHero(HeroAttrClone heroAttribute )
	{
		if (heroAttribute == null)
		{
			return false;
		}
		// A positive id means the user hero row was written, and only then is the starting gear
		// added.
		int heroId = UserHeroAttribute.AddHero(GameData.uuid, heroAttribute);
		if (heroId > 0)
		{
			for (int i = 0; i < heroAttribute.baseEquipList.Count; ++i )
			{
				// Each base equipment id is cloned from GameData.equipTypeMap, so
				// LoadEquipAttribute must have run first.
				EquipAttribute itemToEquip = (EquipAttribute)((EquipAttribute)GameData.equipTypeMap[heroAttribute.baseEquipList[i]]).DeepClone();

				if(itemToEquip.attackMode == AttackMode.eMagicAttack)
				{
					//题目中规定 法术初始属性为火，后续修改可以修改元素
					itemToEquip.magicType = MagicType.eFire;
				}

				itemToEquip.isEquiped = true;
				// AddHero reports true once the hero row exists, whatever AddItem returns; in the
				// tutorial scene AddItem writes nothing.
				EquipDatabase.AddItem( heroId, itemToEquip );
			}
			return true;
		}
		return false;
	}

	//更新hero的状态数据
	public static bool UpdateHero( Hero hero )
	{
		if( !hero )
		{
			return false;
		}

		return UserHeroAttribute.UpdateHero(hero,GameData.uuid);
	}
	//更新当前最越到的关卡的id
	public static void UpdateConquerCheckPoint(string userName,int checkpointId)
	{
		UserActiveHeroAttribute.UpdateUserActiveHero(userName,checkpointId);
	}

	public static int GetCurrentActiveHeroId(string userName)
	{
		return UserActiveHeroAttribute.GetUserActiveHeroId(userName);
	}

	protected static bool LoadHeroAttribute(string userName )
	{
		Hero hero = Hero.GetInstance();
		if (!hero)
		{
			return false;
		}
		if (GameData.curSceneType == SceneType.eTutorial)
		{
			hero.id = 5;
		}else
		{
			hero.id = GetCurrentActiveHeroId(userName); 
		}
		return true;
	}

	public static bool LoadHero(string userName )
	{
		bool result = false;
		if(!LoadHeroClone(userName))
		{
			return result;
		}
		Hero hero = Hero.GetInstance();
		// Appends GameMacro.ItemCount empty slots to itemList so items can be placed by index.
		for (int i = 0; i < GameMacro.ItemCount; ++i )
		{
			hero.itemList.Add(null);
		}
		if(!LoadEquipList(false))
		{
			return result;
		}
		if(!LoadSkillList())
		{
			return result;
		}
		result = true;
		return result;
	}



	protected static bool LoadHeroClone( string userName ) 
	{
		Hero hero = Hero.GetInstance();
		if (!hero || !LoadHeroAttribute(userName))
		{
			return false;
		}

		HeroAttrClone heroAttr = null;
		if (GameData.curSceneType == SceneType.eTutorial)
		{
			heroAttr = HeroAttrClone.GetHeroById(hero.id);
		}else
		{
			heroAttr = UserHeroAttribute.GetSelectHero(userName, hero.id);
		}
		// heroAttr comes from the hero templates in the tutorial and from the user's hero records
		// otherwise.
		heroAttr.SetToHero(hero);
		
		
		return true;
	}


	protected static bool LoadSkillList() 
	{
		Hero hero = Hero.GetInstance();
		if( !hero ) 
		{
			return false;
		}

		hero.passiveSkill = HeroPassiveSkillAttribute.GetByHeroId(hero.id);
		List<HeroSkillAttribute> skillList = LoadSkillListFromTemplete( hero.id );
		// A hero with no template skills fails the load; the passive skill above is set either
		// way.
		if ( skillList.Count == 0 )
		{				
			return false;
		}

		foreach( HeroSkillAttribute skill in skillList ) 
		{
			hero.skillList.Add(skill);
		}
		return true;
	}

	protected static bool LoadEquipList( bool isDefault ) 
	{
		Hero hero = Hero.GetInstance();
		if( !hero ) 
		{
			return false;
		}

		// Equipment is fetched by userHeroId, not by the template id.
		List<EquipAttribute> equipList = UserHeroEquipAttribute.GetEquipListByHeroId(hero.userHeroId);

		for( int index = 0; index < equipList.Count; ++index )
		{
			EquipAttribute itemAttribute = equipList[index] ;

			itemAttribute.owner = hero;		
			EquipDatabase.LoadPrefixFor( ref itemAttribute );
			EquipDatabase.LoadSuffixFor( ref itemAttribute );

			if( itemAttribute.isEquiped  )
			{
				// When the hero uses the backup set, the roles swap: a stored backup item fills
				// equipList and a main item fills backupEquipList, each at its slot's index.
				if(!hero.isUsingBackupEquip)
				{
					if(itemAttribute.isBackup)
					{
						hero.backupEquipList[(int)itemAttribute.slot] = itemAttribute;
					}else
					{
						hero.equipList[(int)itemAttribute.slot] = itemAttribute;
					}
				}else
				{
					if(itemAttribute.isBackup)
					{
						hero.equipList[(int)itemAttribute.slot] = itemAttribute;
					}else
					{
						hero.backupEquipList[(int)itemAttribute.slot] = itemAttribute;
					}
				}

			}
			else
			{
				// Unequipped items go to the backpack instead of a slot.
				hero.AddEquipmentToBackpack( itemAttribute );
			}
		}
		return true;
	}

	//计算升级需要的经验值、。 
	public static int GetHeroLevel(int exp)
	{
		return HeroLevelAttribute.GetLevelByExp(exp);
	}

	public static int GetMinExpByLevel(int level)
	{
		return HeroLevelAttribute.GetMinExpByLevel(level);
	}

	public static int GetMaxExpByLevel(int level)
	{
		return HeroLevelAttribute.GetMaxExpByLevel(level);
	}

	public static bool LoadAllHeroesFromDatabase()
	{
		GameData.heroList.Clear();
		foreach( HeroAttrClone heroAttr in HeroAttrClone.GetAllHeros())
		{
			GameData.heroList.Add(heroAttr);
		}
		return true;
	}

	public static List<HeroSkillAttribute> LoadSkillListFromTemplete(int heroId)
	{
		return HeroSkillBindTemplete.GetDefaultSkillList(heroId);
	}

	public static List<HeroAttrClone> GetHerosWithUserName(string userName)
	{
		return null;
	}

	public static HeroAttrClone GetHeroWithHeroId(int heroId)
	{
		HeroAttrClone hero = null;
		if(GameData.heroList == null || GameData.heroList.Count == 0)
		{
			return hero;
		}

		foreach (HeroAttrClone heroAtrr in GameData.heroList)
		{
			if (heroAtrr.id == heroId)
			{
				hero = heroAtrr;
				break;
			}
		}
		return hero;
	}

	//根据级别来解锁新的英雄
	public static void UnlockHeroWithLvl()
	{
		foreach (HeroAttrClone hero in GameData.heroList)
		{
			// A locked hero unlocks once its unlockLvl is at most GameData.MaxPastLevel; for
			// example, unlockLvl 3 with MaxPastLevel 3 unlocks.
			if (!hero.isUnlock && hero.unlockLvl <= GameData.MaxPastLevel)
			{
				UnlockHero(hero.id);
			}
		}
	}
	//一般默认是解锁的，除非重置属性ResetLockState（）
	protected static bool UnlockHero(int heroId, bool isUnlock = true)
	{
		return HeroAttrClone.UnlockHero(heroId,isUnlock);
	}	

	public static void ResetLockState()
	{
		// Loads the hero list first when it is null or empty.
		if( GameData.heroList == null || GameData.heroList.Count <=  0 )
		{
			LoadAllHeroesFromDatabase();
		}

		for( int index = 0; index < GameData.heroList.Count; ++index )
		{
			HeroAttrClone hero = GameData.heroList[index] ;

			// A non-positive hitRate is treated as broken hero data and stops the reset with an
			// exception.
			if ( hero.hitRate <= 0 )
			{
				throw new System.Exception( "build error!");
			}

			// Only heroes whose unlockLvl is 1 stay unlocked; every other hero is locked again.
			if( hero.unlockLvl != 1 ) 
			{
				UnlockHero( hero.id, false );
			}
			else
			{
				UnlockHero( hero.id, true );
			}
		}
	}

}
