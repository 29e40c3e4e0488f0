/*
 * Maps the player's save tables onto classes built on DbObjectBase, one class per table: the
 * active hero, owned heroes, their equipment, play progress, coins and scene stars. Reads build
 * TripleItem conditions for get_ClassWithSelectCondition. Column updates pass CoupleItem set and
 * where lists to the static updateInstance, and whole-row writes go through an instance. Hero and
 * equipment rows become HeroAttrClone and EquipAttribute objects: the base template is loaded by
 * id and the stored values are laid over it. AddHero and AddEquip copy the other way and then read
 * back the new row id.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Reflection;

[DBTableAttr("user_active_hero")]
public class UserActiveHeroAttribute : DbObjectBase<UserActiveHeroAttribute>
{
    [DBFieldAttr("id")] public int id;
    [DBFieldAttr("jalravik_id")] public string jalravikId;
    [DBFieldAttr("hero_id")] public int heroId;

    /// <summary>
    /// Writes the fixed hero id 5 as the active hero for GameData.uuid through
    /// UpdateUserActiveHero.
    /// </summary>
    public static bool ResetUserActiveHero()
    {
        return UpdateUserActiveHero(GameData.uuid, 5);
    }

    /// <summary>
    /// Returns the heroId of the first row for jalravikId. It returns 0 when the query gives null
    /// or no rows, so 0 stands for no active hero found.
    /// </summary>
    public static int GetUserActiveHeroId(string jalravikId)
    {
        List<TripleItem> where = new List<TripleItem>();
        where.Add(new TripleItem("jalravik_id", "=", jalravikId));
        var result = get_ClassWithSelectCondition(where);
        if (result != null)
        {
            if (result.Count > 0)
            {
                return result[0].heroId;
            }
        }

        return 0;
    }

    /// <summary>
    /// Only hero_id is set, on rows whose jalravik_id equals userId, and the update's boolean
    /// result is passed straight back.
    /// </summary>
    public static bool UpdateUserActiveHero(string userId, int heroId)
    {
        List<CoupleItem> setList = new List<CoupleItem>();
        setList.Add(new CoupleItem("hero_id", heroId.ToString()));

        List<CoupleItem> whereList = new List<CoupleItem>();
        whereList.Add(new CoupleItem("jalravik_id", userId));

        return updateInstance(null, setList, whereList);
    }
}

[DBTableAttr("user_hero")]
public class UserHeroAttribute : DbObjectBase<UserHeroAttribute>
{
    [DBFieldAttr("id")] public int id;
    [DBFieldAttr("user_id")] public string userId;
    [DBFieldAttr("base_hero_id")] public int baseHeroId;
    [DBFieldAttr("level")] public int level;
    [DBFieldAttr("exp")] public int exp;
    [DBFieldAttr("hp")] public int hp;
    [DBFieldAttr("magic")] public int magic;
    [DBFieldAttr("dex")] public int dex;
    [DBFieldAttr("strength")] public int strength;
    [DBFieldAttr("stamina")] public int stamina;
    [DBFieldAttr("intelligence")] public int intelligence;
    [DBFieldAttr("mf")] public int mf;
    [DBFieldAttr("package_slot_nums")] public int packageSlotNums;
    [DBFieldAttr("storage_slot_nums")] public int storageSlotNums;
    [DBFieldAttr("using_backup_weapon")] public bool isUsingBackupWeapon;

    /// <summary>
    /// Copies this row's values onto a template hero through CommonUtils.CopyFields. The field list
    /// comes from the hero's type, so a same-named field such as id could be overwritten. The base
    /// hero id is therefore saved first and put back afterwards, and this row's own id goes into
    /// userHeroId.
    /// </summary>
    public void SetToHeroAttr(HeroAttrClone hero)
    {
        int tempId = hero.id;
        FieldInfo[] allFields = hero.GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
        CommonUtils.CopyFields(allFields, null, hero, this);
        hero.userHeroId = id;
        hero.id = tempId;
    }

    /// <summary>
    /// Builds one HeroAttrClone for each owned row. Rows whose base hero id finds no template are
    /// dropped, so the list can be shorter than the row count, and it is empty rather than null
    /// when nothing matches.
    /// </summary>
    public static List<HeroAttrClone> GetUserHeroListByUserId(string userId)
    {
        List<TripleItem> where = new List<TripleItem>();
        where.Add(new TripleItem("user_id", "=", userId.ToString()));
        List<UserHeroAttribute> result = get_ClassWithSelectCondition(where);
        List<HeroAttrClone> newResult = new List<HeroAttrClone>();
        if (result != null)
        {
            foreach (var item in result)
            {
                HeroAttrClone hero = HeroAttrClone.GetHeroById(item.baseHeroId);
                if (hero != null)
                {
                    item.SetToHeroAttr(hero);
                    newResult.Add(hero);
                }
            }
        }

        return newResult;
    }

    /// <summary>
    /// Matches on both the user and the base hero id and uses only the first matching row. The
    /// result is null when no row matches or when the template lookup returns null.
    /// </summary>
    public static HeroAttrClone GetSelectHero(string userId, int activeHeroId)
    {
        List<TripleItem> where = new List<TripleItem>();
        where.Add(new TripleItem("user_id", "=", userId.ToString()));
        where.Add(new TripleItem("base_hero_id", "=", activeHeroId.ToString()));
        List<UserHeroAttribute> result = get_ClassWithSelectCondition(where);

        if (result != null)
        {
            if (result.Count > 0)
            {
                UserHeroAttribute userHero = result[0];
                HeroAttrClone hero = HeroAttrClone.GetHeroById(userHero.baseHeroId);
                // Like the list loader, this returns null when the hero lookup returned null.
                if (hero != null)
                {
                    userHero.SetToHeroAttr(hero);
                }
                return hero;
            }
        }

        return null;
    }

    /// <summary>
    /// Copies the hero's matching fields into a new row object through CommonUtils.CopyFields,
    /// writes it, and returns the new row id.
    /// </summary>
    public static int AddHero(string userId, HeroAttrClone hero)
    {
        UserHeroAttribute heroAttr = new UserHeroAttribute();
        FieldInfo[] allFields = heroAttr.GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
        CommonUtils.CopyFields(allFields, null, heroAttr, hero);
        // userId and baseHeroId are set after the copy, so they replace anything CopyFields wrote
        // to them.
        heroAttr.userId = userId;
        heroAttr.baseHeroId = hero.id;

        // This stays 0 when the write fails or the id query returns no rows, so 0 means no new id
        // was obtained.
        int newRowId = 0;
        if(heroAttr.updateInstance())
        {
            // last_insert_rowid() is SQLite's rowid of the latest insert on this connection.
            // Selecting it FROM the table repeats that value on each row, and the first row's id
            // is taken.
            var result = get_ClassWithSelectSql("SELECT last_insert_rowid() as id FROM " + get_tableName());
            if (result != null)
            {
                if (result.Count > 0)
                {
                    newRowId = result[0].id;
                }
            }
        }

        return newRowId;
    }

    /// <summary>
    /// Writes back level, experience, the base stats (without what equipment adds) and storage
    /// slots; fields not set here keep their default values in the object passed to Update.
    /// </summary>
    public static bool UpdateHero(Hero hero, string userId)
    {
        UserHeroAttribute userHero = new UserHeroAttribute();
        userHero.userId = userId;
        // userHeroId picks the row to update, and baseHeroId is taken from hero.id.
        userHero.id = hero.userHeroId;
        userHero.baseHeroId = hero.id;
        userHero.level = hero.level;
        userHero.exp = hero.exp;
        userHero.hp = hero.baseAttr.hp;
        userHero.magic = hero.baseAttr.magic;
        userHero.strength = hero.baseAttr.strength;
        userHero.dex = hero.baseAttr.dex;
        userHero.intelligence = hero.baseAttr.intelligence;
        userHero.stamina = hero.baseAttr.stamina;
        userHero.mf = hero.baseAttr.extAttr.mf;
        userHero.storageSlotNums = hero.storageSlotNums;
        // The flag for the backup weapon set is stored too, so the active weapon choice is
        // restored on the next load.
        userHero.isUsingBackupWeapon = hero.isUsingBackupEquip;

        return userHero.updateInstanceMy(null, null);
    }
}

[DBTableAttr("user_hero_equip")]
public class UserHeroEquipAttribute : DbObjectBase<UserHeroEquipAttribute>
{
    [DBFieldAttr("id")] public int id;
    [DBFieldAttr("user_hero_id")] public int userHeroId;
    [DBFieldAttr("equip_id")] public int equipId;
    [DBFieldAttr("equip_quality")] public EquipQuality quality;
    [DBFieldAttr("equip_name")] public string name;
    [DBFieldAttr("equip_name_en")] public string nameEn;
    [DBFieldAttr("equip_magic_type")] public MagicType magicType;
    [DBFieldAttr("equip_def")] public int def;
    [DBFieldAttr("is_equiped")] public bool isEquiped;
    [DBFieldAttr("is_backup")] public bool isBackup;
    [DBFieldAttr("equip_slot")] public EquipSlot slot;

    public static bool ResetUserHeroEquip()
    {
        return true;
    }

    /// <summary>
    /// Rebuilds the hero's equipment: each row loads its base template by equipId and then
    /// overrides the name, quality, equipped and backup flags, defense, magic type and row id. Rows
    /// whose template is missing are skipped, and the result is empty rather than null.
    /// </summary>
    public static List<EquipAttribute> GetEquipListByHeroId(int userHeroId)
    {
        List<TripleItem> where = new List<TripleItem>();
        where.Add(new TripleItem("user_hero_id", "=", userHeroId.ToString()));

        List<UserHeroEquipAttribute> result = get_ClassWithSelectCondition(where);

        List<EquipAttribute> newResult = new List<EquipAttribute>();
        if(result != null)
        {
            foreach (var item in result)
            {
                EquipAttribute equip = EquipBaseAttribute.GetEquipAttributeById(item.equipId);
                if(equip != null)
                {
                    equip.name = item.name;
                    equip.nameEn = item.nameEn;
                    equip.quality = item.quality;
                    equip.isEquiped = item.isEquiped;
                    equip.isBackup = item.isBackup;
                    // AddEquip stores maxDEF as def, so a loaded item has a fixed defense. For
                    // example, a stored def of 12 gives minDEF = maxDEF = 12.
                    equip.maxDEF = equip.minDEF = item.def;
                    equip.magicType = item.magicType;
                    // userEquipId keeps this row's id on the equipment object.
                    equip.userEquipId = item.id;
                    equip.ValidateContent();
                    newResult.Add(equip);
                }
            }
        }

        return newResult;
    }

    /// <summary>
    /// Copies the equipment's matching fields into a new row object, then sets the owner, the
    /// template id and the defense (taken from maxDEF) by hand. It returns the new row id, or 0 as
    /// AddHero does.
    /// </summary>
    public static int AddEquip(int userHeroId, EquipAttribute equip)
    {
        UserHeroEquipAttribute equipAttr = new UserHeroEquipAttribute();
        FieldInfo[] allFields = equipAttr.GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
        CommonUtils.CopyFields(allFields, null, equipAttr, equip);
        equipAttr.userHeroId = userHeroId;
        equipAttr.equipId = equip.id;
        equipAttr.def = equip.maxDEF;

        int newRowId = 0;
        if (equipAttr.updateInstance())
        {
            // This reads the row id in the same way as AddHero, with the table name written out.
            var result = get_ClassWithSelectSql("SELECT last_insert_rowid() as id FROM user_hero_equip");
            if (result != null)
            {
                if (result.Count > 0)
                {
                    newRowId = result[0].id;
                }
            }

            // ValidateContent runs on the passed equipment only after a successful write.
            equip.ValidateContent();
        }

        return newRowId;
    }
}

[System.Serializable]
[DBTableAttr("user_play_info")]
public class UserPlayInfoAttribute : DbObjectBase<UserPlayInfoAttribute>
{
    [DBFieldAttr("user_id")] public string userId;
    /// <summary>
    /// The defaults give a new object id 1 and level 1 for both the normal and arena progress.
    /// </summary>
    [DBFieldAttr("id")] public int id = 1;

    [DBFieldAttr("current_level")] public int curLvl = 1;
    [DBFieldAttr("current_arena_level")] public int curArenaLvl = 1;

    /// <summary>
    /// Returns the first row for userId, or null when CommonUtils.IsNotEmpty rejects the result.
    /// </summary>
    public static UserPlayInfoAttribute GetUserPlayInfoByUserId(string userId)
    {
        List<TripleItem> where = new List<TripleItem>();
        where.Add(new TripleItem("user_id", "=", userId));
        List<UserPlayInfoAttribute> result = get_ClassWithSelectCondition(where);
        if(CommonUtils.IsNotEmpty(result))
        {
            UserPlayInfoAttribute item = result[0];

            int nMaxArenaLevel = ArenaAttribute.GetMaxLevel();
            if (item.curArenaLvl >= nMaxArenaLevel)
            {
                // With int arguments, Random.Range excludes the upper bound, so this picks a level
                // from 1 through the maximum. For example, a maximum of 10 and a stored 10 give a
                // value from 1 to 10. Only the returned object changes, and nothing here writes it
                // back.
                item.curArenaLvl = UnityEngine.Random.Range(1, (nMaxArenaLevel + 1));
            }

            return item;
        }

        return null;
    }

    /// <summary>
    /// Only current_level is set, for rows whose user_id matches, and the update's result is
    /// returned.
    /// </summary>
    public static bool UpdateCurrentLvl(string userId, int curLvl)
    {
        List<CoupleItem> setList = new List<CoupleItem>();
        setList.Add(new CoupleItem("current_level", curLvl.ToString()));
        List<CoupleItem> whereList = new List<CoupleItem>();
        whereList.Add(new CoupleItem("user_id", userId));
        return updateInstance(null, setList, whereList);
    }

    /// <summary>
    /// This works like UpdateCurrentLvl but writes current_arena_level.
    /// </summary>
    public static bool UpdateCurrentArenaLvl(string userId, int curLvl)
    {
        List<CoupleItem> setList = new List<CoupleItem>();
        setList.Add(new CoupleItem("current_arena_level", curLvl.ToString()));

        List<CoupleItem> whereList = new List<CoupleItem>();
        whereList.Add(new CoupleItem("user_id", userId));

        return updateInstance(null, setList, whereList);
    }
}

[DBTableAttr("user_property")]
public class UserPropertyAttribute : DbObjectBase<UserPropertyAttribute>
{
    [DBFieldAttr("id")] public int id;
    [DBFieldAttr("user_id")] public string userId;
    [DBFieldAttr("token_coins")] public int tokenCoins;
    [DBFieldAttr("gold_coins")] public int goldCoins;
    [DBFieldAttr("shared_storage_slot_nums")] public int sharedStorageSlotNums;

    /// <summary>
    /// Zeroes both coin counts for GameData.uuid.
    /// </summary>
    public static bool ResetUserProperty()
    {
        return UpdateUserProrperty(0, 0);
    }

    /// <summary>
    /// Returns the first property row for the id, or null when no row is found.
    /// </summary>
    public static UserPropertyAttribute GetUserProperty(string jalravikId)
    {
        List<TripleItem> where = new List<TripleItem>();
        where.Add(new TripleItem("user_id", "=", jalravikId));
        var result = get_ClassWithSelectCondition(where);
        if (result != null)
        {
            if (result.Count > 0)
            {
                return result[0];
            }
        }

        return null;
    }

    /// <summary>
    /// Both coin columns are always written together, so changing one coin type means passing the
    /// current value of the other.
    /// </summary>
    public static bool UpdateUserProrperty(int tokenCoins, int goldCoins)
    {
        List<CoupleItem> setList = new List<CoupleItem>();
        setList.Add(new CoupleItem("token_coins", tokenCoins.ToString()));
        setList.Add(new CoupleItem("gold_coins", goldCoins.ToString()));

        List<CoupleItem> whereList = new List<CoupleItem>();
        whereList.Add(new CoupleItem("user_id", GameData.uuid));

        return updateInstance(null, setList, whereList);
    }
}

[DBTableAttr("user_stars")]
public class UserStarsAttribute : DbObjectBase<UserStarsAttribute>
{
    [DBFieldAttr("id")] public int id;
    [DBFieldAttr("user_id")] public string userId;
    [DBFieldAttr("star_main_type")] public SceneStarType mainType;
    [DBFieldAttr("star_sub_type")] public SceneStarSubType subType;
    [DBFieldAttr("star_nums")] public int starNums;

    /// <summary>
    /// Returns null rather than an empty list when no rows are found, and the helpers below all
    /// accept a null list.
    /// </summary>
    public static List<UserStarsAttribute> GetByUserId(string userId)
    {
        List<TripleItem> where = new List<TripleItem>();
        where.Add(new TripleItem("user_id", "=", GameData.uuid));
        var result = get_ClassWithSelectCondition(where);
        if (result != null)
        {
            if (result.Count > 0)
            {
                return result;
            }
        }

        return null;
    }

    /// <summary>
    /// Writes only star_nums through updateInstanceMy. A negative count is logged but still
    /// written, and RuneStoneManager.CheckHasSpecialStar runs after each write.
    /// </summary>
    public void UpdateData()
    {
        if (starNums < 0)
        {
            UnityEngine.Debug.Log("UpdateData => star_nums is lt 0");
        }

        List<CoupleItem> setList = new List<CoupleItem>();
        setList.Add(new CoupleItem("star_nums", starNums.ToString()));
        base.updateInstanceMy(setList, null);
        RuneStoneManager.CheckHasSpecialStar();
    }

    /// <summary>
    /// Returns the first row with both types matching, or null for no match or a null list.
    /// </summary>
    public static UserStarsAttribute GetStarAttrByType(List<UserStarsAttribute> list, SceneStarType mainType, SceneStarSubType subType)
    {
        if (list == null)
        {
            return null;
        }
        foreach (UserStarsAttribute attr in list)
        {
            if (attr.mainType == mainType && attr.subType == subType)
            {
                return attr;
            }
        }
        return null;
    }

    /// <summary>
    /// Sums starNums over every sub type of one main type. For example, copper rows holding 2 and 3
    /// give 5, and a null list gives 0.
    /// </summary>
    public static int GetStarNumsByMainType(List<UserStarsAttribute> list, SceneStarType mainType)
    {
        if (list == null)
        {
            return 0;
        }
        int nCount = 0;
        foreach (UserStarsAttribute attr in list)
        {
            if (attr.mainType == mainType)
            {
                nCount += attr.starNums;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Gives the count from the first row matching both types, or 0 when there is none.
    /// </summary>
    public static int GetStarNumsBySubType(List<UserStarsAttribute> list, SceneStarType mainType, SceneStarSubType subType)
    {
        if (list == null)
        {
            return 0;
        }
        foreach (UserStarsAttribute attr in list)
        {
            if (attr.mainType == mainType && attr.subType == subType)
            {
                return attr.starNums;
            }
        }
        return 0;
    }

    /// <summary>
    /// Reads the cached GameData.userStarsList, not the database, and adds up only the copper,
    /// silver and gold main types.
    /// </summary>
    public static int GetAllStarNums()
    {
        return
            GetStarNumsByMainType(GameData.userStarsList, SceneStarType.eCopper) +
            GetStarNumsByMainType(GameData.userStarsList, SceneStarType.eSilver) +
            GetStarNumsByMainType(GameData.userStarsList, SceneStarType.eGold);
    }

    /// <summary>
    /// Enum ToString gives member names, so the where clause compares the type columns with names
    /// such as eCopper.
    /// </summary>
    public static bool UpdateStarNumsEx(SceneStarType mainType, SceneStarSubType subType, int nums)
    {
        List<CoupleItem> whereList = new List<CoupleItem>();
        whereList.Add(new CoupleItem("user_id", GameData.uuid));
        whereList.Add(new CoupleItem("star_main_type", mainType.ToString()));
        whereList.Add(new CoupleItem("star_sub_type", subType.ToString()));

        if (nums < 0)
        {
            UnityEngine.Debug.Log("UpdateStarNumsEx => star_nums is lt 0");
        }

        List<CoupleItem> updateList = new List<CoupleItem>();
        updateList.Add(new CoupleItem("star_nums", nums.ToString()));

        return updateInstance(null, updateList, whereList);
    }

    /// <summary>
    /// Sets every tracked star count to counts, first in the database and then in the cached list.
    /// </summary>
    public static void ResetStars(int counts = 0)
    {
        for (int i = 1; i <= 5; i++)
        {
            for (int j = 0; j <= 5; j++)
            {
                // With i from 1 to 5, the main type runs from eCopper to four members past it.
                // With j from 0 to 5, the sub type runs from eTypeI to five past it, giving 5 × 6
                // = 30 updates.
                SceneStarType mainType = SceneStarType.eCopper + i - 1;
                SceneStarSubType subType = SceneStarSubType.eTypeI + j;

                UpdateStarNumsEx(mainType, subType, counts);
            }
        }
        // The cached list is changed too, so readers of GameData.userStarsList see the new count
        // without a reload.
        if (CommonUtils.IsNotEmpty(GameData.userStarsList))
        {
            foreach (UserStarsAttribute item in GameData.userStarsList)
            {
                item.starNums = counts;
            }
        }
    }
}
