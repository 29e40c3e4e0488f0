/*
 * Defines configuration records that are mapped onto database tables through DBTableAttr and
 * DBFieldAttr on DbObjectBase subclasses, together with static loaders that post-process each row
 * after it is read. Post-processing means several things: swapping Chinese text for English when
 * GameData.forceChinese is false, adding per-type hero bonuses, scaling monster stats by
 * GameData.gameInitModData, and attaching skills and affixes. Elite monster rows carry only
 * overrides, so each one first loads its base monster through MonsterAttrClone.GetMonsterById and
 * then writes its floor range, drop id and names over it. A few methods write back to the tables:
 * hero unlock state, and resetting hero bonus rows. DependAttribute is a separate
 * Unity-serializable lookup from asset path to object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One row per elite variant; baseId points at a monster_templete row whose stats are reused, and
/// this row supplies only the fields copied in InitEliteMonster.
/// </summary>
[DBTableAttr("monster_elite_templete")]
[Serializable]
public class EliteMonsterAttrClone : DbObjectBase<EliteMonsterAttrClone>
{
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("name")]
	public string actorName;

	[DBFieldAttr("name_en")]
	public string actorNameEn;

	[DBFieldAttr("appear_nums")]
	public int appearNums;

	[DBFieldAttr("base_id")]
	public int baseId;

	/// <summary>
	/// Mapped from min_floor and copied into MonsterAttrClone.minFloor; the field name is used as
	/// spelled.
	/// </summary>
	[DBFieldAttr("min_floor")]
	public int minFoor;

	[DBFieldAttr("max_floor")]
	public int maxFloor;

	[DBFieldAttr("tc_id")]
	public int tcId;

	public EliteMonsterAttrClone()
		: base()
	{

	}

	/// <summary>
	/// Passes !isBase as isCorrect, so isBase true returns the base monster's raw stats and false
	/// applies the gameInitModData multipliers. GetMonsterById has already run SetExp, SetLanguage
	/// and InitAttr before monsterLvlType is changed here, so skills and affixes were looked up
	/// with the level type the base monster had at that point.
	/// </summary>
	protected static MonsterAttrClone InitEliteMonster(EliteMonsterAttrClone attr, bool isBase)
	{
		MonsterAttrClone monster = MonsterAttrClone.GetMonsterById(attr.baseId, !isBase);

		if (monster != null)
		{
			monster.appearNums = attr.appearNums;
			monster.minFloor = attr.minFoor;
			monster.maxFloor = attr.maxFloor;
			monster.tcId = attr.tcId;
			monster.actorName = attr.actorName;
			monster.actorNameEn = attr.actorNameEn;
			monster.monsterLvlType = MonsterLevelType.eElite;

			// Called again because the names were just replaced with the elite row's Chinese
			// values; when forceChinese is false this copies the elite's English name into
			// actorName.
			monster.SetLanguage();

			return monster;

		}
		else
		{
			// A baseId with no monster row yields null, and both list loaders skip it.
			return null;
		}
	}

	/// <summary>
	/// 获取精英怪物集合
	/// </summary>
	/// <param name="isBase">是否是基本属性</param>
	/// <returns></returns>
	public static List<MonsterAttrClone> GetEliteMonsterList(bool isBase)
	{
		List<EliteMonsterAttrClone> eliteMonsterList = EliteMonsterAttrClone.getClassArray(false);
		List<MonsterAttrClone> monsterList = new List<MonsterAttrClone>();

		// The result is never null: an unread table gives an empty list, and elites whose base
		// monster is missing are left out.
		if (eliteMonsterList != null)
		{
			foreach (EliteMonsterAttrClone attr in eliteMonsterList)
			{
				MonsterAttrClone monster = EliteMonsterAttrClone.InitEliteMonster(attr, isBase);

				if (monster != null)
				{
					monsterList.Add(monster);
				}
			}

			return monsterList;
		}
		else
		{
			return monsterList;
		}
	}

	/// <summary>
	/// 获取某一层精英怪物
	/// </summary>
	/// <param name="index">当前副本层数</param>
	/// <returns></returns>
	public static List<MonsterAttrClone> GetEliteMonsterListByFloor(int index)
	{
		// Selects rows whose inclusive floor range contains index; for index 5, a row with min 3
		// and max 7 matches, and so does a row with min 5 and max 5.
		List<TripleItem> tripleItemList = new List<TripleItem>();
		tripleItemList.Add(new TripleItem("min_floor", "<=", index.ToString()));
		tripleItemList.Add(new TripleItem("max_floor", ">=", index.ToString()));

		List<EliteMonsterAttrClone> eliteMonsterList = EliteMonsterAttrClone.get_ClassWithSelectCondition(tripleItemList, null, false);
		List<MonsterAttrClone> monsterList = new List<MonsterAttrClone>();

		if (eliteMonsterList != null)
		{
			foreach (EliteMonsterAttrClone attr in eliteMonsterList)
			{
				// Floor lookups always apply the stat correction, the same as
				// GetEliteMonsterList(false).
				MonsterAttrClone monster = EliteMonsterAttrClone.InitEliteMonster(attr, false);

				if (monster != null)
				{
					monsterList.Add(monster);
				}
			}

			return monsterList;
		}
		else
		{
			return monsterList;
		}
	}
}

/// <summary>
/// Hero template row. actorName, actorDetail and SetToBaseAttr are not declared here and come from
/// BaseAttrClone.
/// </summary>
[Serializable]
[DBTableAttr("hero_templete")]
public class HeroAttrClone : BaseAttrClone<HeroAttrClone>
{
    // 主角的属性配置
    [DBFieldAttr("hp")]
    public int hp;
    [DBFieldAttr("damage")]
    public int damage;
    [DBFieldAttr("magic")]
    public int magic;
    [DBFieldAttr("dex")]
    public int dex;
    [DBFieldAttr("strength")]
    public int strength;
    [DBFieldAttr("stamina")]
    public int stamina;
    [DBFieldAttr("intelligence")]
    public int intelligence;
    [DBFieldAttr("mf")]
    public int mf;
    [DBFieldAttr("atk_rate")]
    public float atkRate;
    [DBFieldAttr("type")]
    public HeroType heroType;
    [DBFieldAttr("package_slot_nums")]
    public int packageSlotNums;
    [DBFieldAttr("storage_slot_nums")]
    public int storageSlotNums;
    [DBFieldAttr("unlock_level")]
    public int unlockLvl;
    [DBFieldAttr("is_unlock")]
    public bool isUnlock;
    [DBFieldAttr("stamina_2_hp")]
    public int stamina2Hp;
    [DBFieldAttr("class")]
    public string actorClass;
    [DBFieldAttr("class_en")]
    public string actorClassEn;
    [DBFieldAttr("select_avatar")]
    public string selectAvatarName;
    [DBFieldAttr("display_order")]
    public int displayOrder;

    /// <summary>
    /// Equipment ids for the starting kit; InitHero adds only values above zero to baseEquipList,
    /// so 0 marks an empty slot.
    /// </summary>
    [DBFieldAttr("base_equip_1")]
    public int baseEquip1;
    [DBFieldAttr("base_equip_2")]
    public int baseEquip2;
    [DBFieldAttr("base_equip_3")]
    public int baseEquip3;

    [DBFieldAttr("helphand_hit_rate")]
    public float helpHandHitRate;
    
    /// <summary>
    /// Not mapped to a column; InitHero appends to it on each call, so it is filled once per
    /// freshly loaded instance.
    /// </summary>
    public List<int> baseEquipList = new List<int>();

    public int userHeroId;

    public HeroAttrClone()
        : base()
    {

    }

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="hero"></param>
    public void SetToHero(Hero hero)
    {
        // Runs before the reflection copy so whatever SetToBaseAttr prepares is in place when the
        // fields are handed over.
        SetToBaseAttr();

        // Collects the Hero object's own instance fields, public and non-public, and passes them
        // with the hero and this record to CommonUtils.CopyFields.
        FieldInfo[] fields = hero.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        CommonUtils.CopyFields(fields, null, hero, this);
    }

    /// <summary>
    /// 设置属性
    /// </summary>
    public void InitSelf()
    {
        // Same sequence as SetToHero, but it uses this record's fields and passes this record as
        // both objects.
        SetToBaseAttr();

        FieldInfo[] fields = this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        CommonUtils.CopyFields(fields, null, this, this);
    }

    /// <summary>
    /// The order matters. Type bonuses are added to the raw stats first, so InitSelf and
    /// SetToBaseAttr see the boosted values; for example, hp 100 with a plus row of hp 20 becomes
    /// 120 before InitSelf runs. Text is swapped afterwards, and the starting equipment list is
    /// built last.
    /// </summary>
    protected static void InitHero(HeroAttrClone hero)
    {
        HeroAttrClonePlus heroPlus = HeroAttrClonePlus.GetPlusByHeroType(hero.heroType);

        if (heroPlus != null)
        {
            // PlusHeroAttr only changes fields on the object and does not reassign the reference.
            heroPlus.PlusHeroAttr(ref hero);
        }

        hero.InitSelf();

        if (!GameData.forceChinese)
        {
            hero.actorName = hero.actorNameEn;
            hero.actorDetail = hero.actorDetailEn;
            hero.actorClass = hero.actorClassEn;
        }

        if (hero.baseEquip1 > 0)
        {
            hero.baseEquipList.Add(hero.baseEquip1);
        }

        if (hero.baseEquip2 > 0)
        {
            hero.baseEquipList.Add(hero.baseEquip2);
        }

        if (hero.baseEquip3 > 0)
        {
            hero.baseEquipList.Add(hero.baseEquip3);
        }
    }

    /// <summary>
    /// 获取英雄列表
    /// </summary>
    /// <returns></returns>
    public static List<HeroAttrClone> GetAllHeros()
    {
        // Rows come back ordered by display_order, and every row goes through InitHero; a null
        // result from the query is returned unchanged.
        List<HeroAttrClone> heroList = HeroAttrClone.get_ClassWithSelectSql(string.Format("SELECT * FROM {0} ORDER BY display_order", HeroAttrClone.get_tableName()));

        if (heroList != null)
        {
            // 需要对英雄进行额外处理
            for (int i = 0; i < heroList.Count; i ++ )
            {
                InitHero(heroList[i]);    
            }
        }

        return heroList;
    }

    /// <summary>
    /// 获得某个主角的配置基本信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static HeroAttrClone GetHeroById(int id)
    {
        // Returns null for an unknown id, and InitHero is skipped in that case.
        HeroAttrClone hero = HeroAttrClone.getClassWithId(id, false);

        if (hero != null)
        {
            InitHero(hero);
        }

        return hero;
    }

    /// <summary>
    /// 解锁某个英雄
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="isUnlock"></param>
    /// <returns></returns>
    public static bool UnlockHero(int heroId, bool isUnlock)
    {
        // The hero is fully loaded, with bonuses and language applied, just to reach
        // Change2Unlock; false means no row exists for heroId.
        HeroAttrClone heroDbInfo = HeroAttrClone.GetHeroById(heroId);

        if (heroDbInfo == null)
        {
            return false;
        }
        else
        {
            heroDbInfo.Change2Unlock(isUnlock);

            return true;
        }
    }

    /// <summary>
    /// 更新hero的解锁状态到db
    /// </summary>
    /// <param name="state"></param>
    public void Change2Unlock(bool state)
    {
        // The in-memory flag and the stored column are both updated, so this instance stays
        // consistent with the table.
        this.isUnlock = state;

        List<CoupleItem> updateItemList = new List<CoupleItem>();
        // Convert.ToInt32 on a bool gives 1 or 0, so the column is written as "1" or "0".
        updateItemList.Add(new CoupleItem("is_unlock", Convert.ToInt32(this.isUnlock).ToString()));

        // The update list has one column and no explicit where items.
        this.updateInstanceMy(updateItemList, null);
    }
}
/// <summary>
/// Per-hero-type bonus row; GetPlusByHeroType picks it and PlusHeroAttr adds its six stats onto a
/// HeroAttrClone.
/// </summary>
[DBTableAttr("hero_templete_plus")]
[Serializable]
public class HeroAttrClonePlus : DbObjectBase<HeroAttrClonePlus>
{
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("hero_type")]
	public HeroType heroType;

	[DBFieldAttr("hp")]
	public int hp;

	[DBFieldAttr("magic")]
	public int magic;

	[DBFieldAttr("strength")]
	public int strength;

	[DBFieldAttr("dex")]
	public int dex;

	[DBFieldAttr("intelligence")]
	public int intelligence;

	[DBFieldAttr("stamina")]
	public int stamina;

	public HeroAttrClonePlus()
		: base()
	{

	}

	public static HeroAttrClonePlus GetPlusByHeroType(HeroType type)
	{
		List<TripleItem> tripleItemList = new List<TripleItem>();

		// Enum ToString yields the member name, so the hero_type column is compared against that
		// name text.
		tripleItemList.Add(new TripleItem("hero_type", "=", type.ToString()));

		List<HeroAttrClonePlus> list = HeroAttrClonePlus.get_ClassWithSelectCondition(tripleItemList, null, false);

		// When several rows share a type, only the first one returned by the query is used; no
		// match returns null and InitHero then adds nothing.
		if (CommonUtils.IsNotEmpty<HeroAttrClonePlus>(list))
		{
			return list[0];
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Zeroes all six bonus stats on every plus row and writes each row back by hero type, so
	/// heroes loaded afterwards get no bonus.
	/// </summary>
	public static void ResetHeroPlus()
	{
		List<HeroAttrClonePlus> plusList = HeroAttrClonePlus.getClassArray(false);

		if (CommonUtils.IsNotEmpty<HeroAttrClonePlus>(plusList))
		{
			foreach (HeroAttrClonePlus plus in plusList)
			{
				plus.hp = 0;
				plus.magic = 0;
				plus.strength = 0;
				plus.dex = 0;
				plus.intelligence = 0;
				plus.stamina = 0;

				plus.UpdateDataByType();
			}
		}
	}

	/// <summary>
	/// 根据主角类型更新数据
	/// </summary>
	/// <returns></returns>
	public bool UpdateDataByType()
	{
		// Rows are matched by hero type name rather than by id; no update item list is passed, and
		// the result of updateInstanceMy is returned as is.
		List<CoupleItem> whereItemList = new List<CoupleItem>();

		whereItemList.Add(new CoupleItem("hero_type", this.heroType.ToString()));

		return this.updateInstanceMy(null, whereItemList);
	}

	/// <summary>
	/// 增加主角属性
	/// </summary>
	/// <param name="hero"></param>
	public void PlusHeroAttr(ref HeroAttrClone hero)
	{
		// A null hero is ignored; otherwise each bonus is added, so negative values lower the
		// stat.
		if (hero != null)
		{
			hero.hp += this.hp;
			hero.magic += this.magic;
			hero.strength += this.strength;
			hero.dex += this.dex;
			hero.intelligence += this.intelligence;
			hero.stamina += this.stamina;
		}
	}
}

/// <summary>
/// Monster template row; hitRate, dodgeRate, skillList and similar members come from BaseAttrClone.
/// </summary>
[Serializable]
[DBTableAttr("monster_templete")]
public class MonsterAttrClone : BaseAttrClone<MonsterAttrClone>
{
    // 怪物的属性配置
    [DBFieldAttr("hp")]
    public float hp;
    [DBFieldAttr("damage")]
    public float damage;
    [DBFieldAttr("type")]
    public MonsterType monsterType;
    [DBFieldAttr("give_exp")]
    public float giveExp;
    [DBFieldAttr("tc_id")]
    public int tcId;                                // 关联掉落表的ID
    [DBFieldAttr("wave")]
    public string wave;
    [DBFieldAttr("armor")]
    public float armor;
    [DBFieldAttr("resist_rate")]
    public float resistRate;

    // 新添加的属性
	[DBFieldAttr("scene_mode")]
	public SceneMode sceneMode = SceneMode.eNormal;
	[DBFieldAttr("range_mode")]
    public AttackRange rangeMode;
    [DBFieldAttr("attack_mode")]
	public AttackMode attackMode;
	[DBFieldAttr("magic_type")]
	public MagicType magicType;
	[DBFieldAttr("remote_physic_attack_type")]
	public MonsterRemotePhysicAttackDisplayType remoteAttackDisplayType;
    /// <summary>
    /// Not mapped; SetExp copies giveExp here for every non-boss, so a boss keeps 0 unless
    /// something else sets it.
    /// </summary>
    public float giveExpMulti = 0;

    /// <summary>
    /// Not mapped to columns; ordinary monsters keep these defaults, and InitEliteMonster
    /// overwrites them for elites.
    /// </summary>
    public MonsterLevelType monsterLvlType = MonsterLevelType.eNormal;           // 怪物等级
    public int minFloor = 1;        // 出现在那几层
    public int maxFloor = 1;        // 出现在那几层
    public int appearNums = 0;       // 出现的次数
    public int tokenCoins;

    /// <summary>
    /// Filled by InitAttr, which appends on each call.
    /// </summary>
    public ArrayList passiveSkillList = new ArrayList();
    public ArrayList affixList = new ArrayList();

    public MonsterAttrClone()
    {

    }

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="monster"></param>
    public void SetToMonster(Monster monster)
    {
        SetToBaseAttr();

        FieldInfo[] fields = monster.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        CommonUtils.CopyFields(fields, null, monster, this);
    }

    /// <summary>
    /// 根据游戏开始的配置修饰怪物的属性
    /// </summary>
    public void CorrectMonsterAttr()
    {
        // Multiplies the stored values in place, so every call scales them again; GetMonsterById
        // calls it at most once per freshly loaded monster.
        this.hp *= GameData.gameInitModData.hp;
        this.damage *= GameData.gameInitModData.damage;

        // Damage is floored at 1 only when it is zero or negative; for example, a multiplier of 0
        // gives 1, while 3 × 0.2 = 0.6 stays at 0.6. hp has no floor.
        if (this.damage <= 0)
        {
            this.damage = 1;
        }

        this.hitRate *= GameData.gameInitModData.extAttr.hitRate;
        this.dodgeRate *= GameData.gameInitModData.extAttr.dodgeRate;
        this.armor *= GameData.gameInitModData.extAttr.armor;
        this.blkRate *= GameData.gameInitModData.extAttr.blkRate;
        this.criticalRate *= GameData.gameInitModData.extAttr.criticalAtkRate;
        this.resistRate *= GameData.gameInitModData.extAttr.resistRate;
        this.mgRate *= GameData.gameInitModData.extAttr.mgRate;
    }

    /// <summary>
    /// 设置语言
    /// </summary>
    public void SetLanguage()
    {
        // When forceChinese is false, actorName and actorDetail take their English copies; when it
        // is true, they are left unchanged.
        if (!GameData.forceChinese)
        {
            this.actorName = this.actorNameEn;
            this.actorDetail = this.actorDetailEn;
        }

        return;
    }

    /// <summary>
    /// 设置经验给予倍数
    /// </summary>
    public void SetExp()
    {
        // Bosses return early, leaving giveExpMulti at its initial 0.
        if(this.monsterLvlType == MonsterLevelType.eBoss)
        {
            return;
        }
        this.giveExpMulti = this.giveExp;
    }

    /// <summary>
    /// 获取怪物的技能
    /// </summary>
    protected void InitAttr()
    {
        // Every lookup is keyed by monster id and the current monsterLvlType, so the level type
        // has to be set before this runs. Each returned list is enumerated directly.
        List<MonsterActiveSkillAttribute> activeSkillList = MonsterActiveSkillBindTemplete.GetMonsterActiveSkillList(this.id, this.monsterLvlType);

        foreach (MonsterActiveSkillAttribute activeSkill in activeSkillList)
        {
            skillList.Add(activeSkill);
        }

        //尝试添加词缀属性
        List<MonsterAffixAttribute> affixList = MonsterAffixBindTemplete.GetAffixList(this.id, this.monsterLvlType);
        foreach (MonsterAffixAttribute affix in affixList)
        {
            this.affixList.Add(affix);
        }

        List<MonsterPassiveSkillAttribute> passiveSkillList = MonsterPassiveSkillBindTemplete.GetMonsterPassiveSkillList(this.id, this.monsterLvlType);
        foreach (MonsterPassiveSkillAttribute passiveSkill in passiveSkillList)
        {
            this.passiveSkillList.Add(passiveSkill);
        }

    }

    /// <summary>
    /// 根据怪物id取得怪物信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static MonsterAttrClone GetMonsterById(int id, bool isCorrect)
    {
        // Returns null for an unknown id. Otherwise the order is: experience, language, optional
        // correction, then skills and affixes.
        MonsterAttrClone monster = MonsterAttrClone.getClassWithId(id, false);

        if (monster != null)
        {
            monster.SetExp();
            monster.SetLanguage();

            if (isCorrect)
            {
                monster.CorrectMonsterAttr();
            }

            monster.InitAttr();
        }

        return monster;
    }

    /// <summary>
    /// 获取所有怪物列表
    /// </summary>
    /// <returns></returns>
    public static List<MonsterAttrClone> GetAllMonsterList()
    {
        // Monsters from the full list are never corrected by gameInitModData. A null result is
        // returned unchanged.
        List<MonsterAttrClone> monsterList = MonsterAttrClone.getClassArray(false);

        if (monsterList != null)
        {
            foreach (MonsterAttrClone monster in monsterList)
            {
                monster.SetExp(); 
                monster.InitAttr();
                monster.SetLanguage();
            }
        }

        return monsterList;
    }

	/// <summary>
	/// 根据怪物类型取得某一类型的怪物列表
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public static List<MonsterAttrClone> GetAllMonsterListByType(MonsterType type)
	{
		List<TripleItem> tripleItemList = new List<TripleItem>();
		// Compares the type column with the enum member name; matching rows get the same
		// post-processing as GetAllMonsterList, without correction.
		tripleItemList.Add(new TripleItem("type", "=", type.ToString()));

		List<MonsterAttrClone> monsterList = MonsterAttrClone.get_ClassWithSelectCondition(tripleItemList, null, false);

		if (monsterList != null)
		{
			foreach (MonsterAttrClone monster in monsterList)
			{
				monster.SetExp(); 
				monster.InitAttr();
				monster.SetLanguage();
			}
		}

		return monsterList;
	}
}

/// <summary>
/// Plain holder for a skill name and detail shown in a monster tooltip.
/// </summary>
public class CommonTooltipMonsterSkillAttribute
{
	public string name;         // 技能名称
	public string detail;       // 技能详情

	public CommonTooltipMonsterSkillAttribute()
	{

	}
}

/// <summary>
/// dms-怪物配置属性
/// </summary>
[DBTableAttr("dms_templete")]
public class DMSAttribute : DbObjectBase<DMSAttribute>
{
    /// <summary>
    /// Row of generation settings for one inclusive floor range, selected by GetByLevel.
    /// </summary>
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("floor_min")]
    public int floorMin;
    [DBFieldAttr("floor_max")]
    public int floorMax;

    [DBFieldAttr("general_monster_max")]
    public int generalMonsterMax;
    [DBFieldAttr("general_monster_prob")]
    public float generalMonsterProb;

    [DBFieldAttr("remote_monster_max")]
    public int remoteMonsterMax;
    [DBFieldAttr("remote_monster_prob")]
    public float remoteMonsterProb;

    [DBFieldAttr("elite_monster_max")]
    public int eliteMonsterMax;
    [DBFieldAttr("elite_monster_prob")]
    public float eliteMonsterProb;

    [DBFieldAttr("prop_max")]
    public int propMax;
    [DBFieldAttr("prop_prob")]
    public float propProb;
    [DBFieldAttr("prop_nodrop_base")]
    public int propNodropBase;

    [DBFieldAttr("random_item_max")]
    public int randomItemMax;
    [DBFieldAttr("random_item_prob")]
    public float randomItemProb;

    [DBFieldAttr("palace_max")]
    public int palaceMax;
    [DBFieldAttr("palace_prob")]
    public float palaceProb;

    [DBFieldAttr("furnace_prob")]
    public float furnaceProb;
    [DBFieldAttr("businessman_prob")]
    public float businessmanProb;
    [DBFieldAttr("temple_prob")]
    public float templeProb;
    [DBFieldAttr("mana_drop_prob")]
    public float manaDropProb;

    [DBFieldAttr("hero_low_to_middle")]
    public int heroL2M;
    [DBFieldAttr("hero_middle_to_high")]
    public int heroM2H;

    [DBFieldAttr("scene_low_to_middle")]
    public int sceneL2M;
    [DBFieldAttr("scene_middle_to_high")]
    public int sceneM2H;

    [DBFieldAttr("carnival_prob")]
    public float carnivalProb;
    [DBFieldAttr("blood_vial_prob")]
    public float bloodVialProb;
    [DBFieldAttr("trap_prob")]
    public float trapProb;
    [DBFieldAttr("terrain_prob")]
    public float terrainProb;
    [DBFieldAttr("key_prob")]
    public float keyProb;
    [DBFieldAttr("god_prob")]
    public float godProb;
    [DBFieldAttr("tattoo_prob")]
    public float tattooProb;
    [DBFieldAttr("auxiliary_prob")]
    public float auxiliaryProb;

    public DMSAttribute()
        : base()
    {

    }

    /// <summary>
    /// 根据层数取得指定配置数据
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public static DMSAttribute GetByLevel(int level)
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();

        tripleItemList.Add(new TripleItem("floor_min", "<=", level.ToString()));
        tripleItemList.Add(new TripleItem("floor_max", ">=", level.ToString()));

        List<DMSAttribute> attributeList = DMSAttribute.get_ClassWithSelectCondition(tripleItemList, null, false);

        // If ranges overlap, the first row the query returns wins; a level outside every range
        // gives null.
        if (attributeList != null && attributeList.Count > 0)
        {
            return attributeList[0];
        }
        else
        {
            return null;
        }
    }
}


/// <summary>
/// Table expected to hold a single row; GetTemplete returns its first row, or null when it is empty
/// or unread.
/// </summary>
[DBTableAttr("dms_trans_templete")]
public class DMSTransTemplete : DbObjectBase<DMSTransTemplete>
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("low_2_middle")]
    public float L2M;
    [DBFieldAttr("low_2_high")]
    public float L2H;
    [DBFieldAttr("middle_2_high")]
    public float M2H;
    [DBFieldAttr("middle_2_low")]
    public float M2L;
    [DBFieldAttr("high_2_middle")]
    public float H2M;
    [DBFieldAttr("high_2_low")]
    public float H2L;

    public DMSTransTemplete()
        : base()
    {

    }

    /// <summary>
    /// 取得数值
    /// </summary>
    /// <returns></returns>
    public static DMSTransTemplete GetTemplete()
    {
        List<DMSTransTemplete> attributeList = DMSTransTemplete.getClassArray(false);

        if (attributeList != null && attributeList.Count > 0)
        {
            return attributeList[0];
        }
        else
        {
            return null;
        }
    }
}

/// <summary>
/// DMS权重属性
/// </summary>
[DBTableAttr("dms_weight_templete")]
public class DMSWeightAttribute : DbObjectBase<DMSWeightAttribute>
{
	[DBFieldAttr("id")]
	public int id;

	[DBFieldAttr("type")]
	public DMSWeightType type;

	[DBFieldAttr("unit")]
	public float unit;

	[DBFieldAttr("weight")]
	public float weight;

    /// <summary>
    /// Shared static map filled by GetWeightBaseMap. It stays null, or keeps its previous contents,
    /// when the table is empty.
    /// </summary>
    public static Dictionary<DMSWeightType, DMSWeightAttribute> weightMap;

    public DMSWeightAttribute()
        : base()
    {

    }

    /// <summary>
    /// 获取权重
    /// </summary>
    /// <returns></returns>
    public static bool GetWeightBaseMap()
    {
        List<DMSWeightAttribute> list = DMSWeightAttribute.getClassArray(false);

		if (list != null && list.Count > 0)
        {
            // Dictionary.Add throws ArgumentException if two rows share a type, so each
            // DMSWeightType may appear only once.
            weightMap = new Dictionary<DMSWeightType, DMSWeightAttribute>();
            foreach (DMSWeightAttribute attr in list)
            {
                weightMap.Add(attr.type, attr);
            }

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 获得每单位权重
    /// </summary>
    /// <returns></returns>
    public float GetWeightPerUnit()
    {
        // A unit of 0 returns 0 instead of dividing; for example, weight 10 with unit 4 gives 2.5
        // per unit.
        if (this.unit == 0)
        {
            return 0;
        }

        return this.weight / this.unit;
    }

    /// <summary>
    /// 根据权重计算剩余数量
    /// </summary>
    /// <param name="total"></param>
    /// <returns></returns>
    public int CalculateWeight(float total)
    {
        // Floors the product; 2.5 per unit times a total of 7 is 17.5, which gives 17, and a
        // negative product such as -0.5 gives -1.
        return Mathf.FloorToInt(this.GetWeightPerUnit() * total);
    }

}
[DBTableAttr("debuff_templete")]
public class DebuffInfoAttribute : DbObjectBase<DebuffInfoAttribute>
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("type")]
    public ActorDebuffState type;
    [DBFieldAttr("name")]
    public string name;
    [DBFieldAttr("name_en")]
    public string nameEn;
    [DBFieldAttr("detail")]
    public string detail;
    [DBFieldAttr("detail_en")]
    public string detailEn;
    [DBFieldAttr("sprite_name")]
    public string spriteName;

    public DebuffInfoAttribute()
        : base()
    {

    }

    /// <summary>
    /// 获得debuffAttribute列表
    /// </summary>
    /// <returns></returns>
    public static Dictionary<ActorDebuffState, DebuffInfoAttribute> GetInfoList()
    {
        List<DebuffInfoAttribute> list = DebuffInfoAttribute.getClassArray(false);
        Dictionary<ActorDebuffState, DebuffInfoAttribute> map = new Dictionary<ActorDebuffState, DebuffInfoAttribute>();

        if (list != null)
        {
            foreach (DebuffInfoAttribute attr in list)
            {
                // The stored name and detail are overwritten in place, so the returned objects
                // hold only the chosen language.
                if (!GameData.forceChinese)
                {
                    attr.name = attr.nameEn;
                    attr.detail = attr.detailEn;
                }

                // The indexer is used instead of Add, so a later row with the same type replaces
                // an earlier one without throwing. A null table gives an empty map.
                map[attr.type] = attr;
            }
        } 
        
        return map;
    }

    /// <summary>
    /// 获得debuff配置信息
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static DebuffInfoAttribute GetInfoByType(ActorDebuffState type)
    {
        // Reads the map cached in GameData instead of querying the table, and returns null for a
        // type that is not present.
        if(GameData.debuffInfoMap.ContainsKey(type))
        {
            return GameData.debuffInfoMap[type];
        }
        return null;
    }
}

/// <summary>
/// DependAttribute
/// </summary>
[Serializable]
public class DependAttribute
{
    [SerializeField]
    private List<string> keyList = new List<string>();
    [SerializeField]
    private List<UnityEngine.Object> valueList = new List<UnityEngine.Object>();

    /// <summary>
    /// Gets the target obj.
    /// </summary>
    /// <returns>The get.</returns>
    /// <param name="assetPath">Asset path.</param>
    public UnityEngine.Object Get(string assetPath)
    {
        // A linear search of keyList; an absent path returns null.
        if (keyList.Contains(assetPath))
        {
            return valueList[keyList.IndexOf(assetPath)];
        }

        return null;
    }

    /// <summary>
    /// Add obj.
    /// </summary>
    /// <param name="assetPath">Asset path.</param>
    /// <param name="obj">Object.</param>
    public void Add(string assetPath, UnityEngine.Object obj)
    {
        // A path that is already present is ignored and keeps its first object, so both lists grow
        // together or not at all.
        if (!keyList.Contains(assetPath))
        {
            keyList.Add(assetPath);
            valueList.Add(obj);
        }
    }

    /// <summary>
    /// Attribute reset.
    /// </summary>
    public void Reset()
    {
        // Both lists are cleared together so they stay aligned.
        keyList.Clear();
        valueList.Clear();
    }
}

/// <summary>
/// EquipAffixAttribute
/// </summary>
[Serializable]
public class EquipAffixAttribute : AffixBaseAttribute
{
    public EquipAffixAttribute()
        : base()
    {

    }
}
