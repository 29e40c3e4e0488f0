/*
 * Maintains a writable copy of the bundled ff.db database under the persistent data path and
 * carries user progress across app updates. CheckPlatform is the entry point: it picks the bundled
 * path for the platform, then either copies the bundled file on first launch or runs
 * DataFileUpdateWork. That update compares the app version with the build version stored in the
 * writable copy; when the app is newer it keeps the old copy as ff_temp.db, installs the fresh
 * bundled file, reads user data from the temp copy and writes it into the new one. The static
 * isChecked flag makes later calls return at once, but it is set only after a copy or a migration.
 */
using System.IO;
using UnityEngine;
using DbAccess;
using System.Collections.Generic;

/// <summary>
/// 不同平台的数据处理
/// </summary>
public class PlatformWork : MonoBehaviour
{
    public static string writePath = Application.persistentDataPath + "/ff.db";//可写地址
    public static string readPath = Application.dataPath + "/ff.db";//只读地址
    public static string writeTempPath = Application.persistentDataPath + "/ff_temp.db";//可写地址
    /// <summary>
    /// Becomes true only after the first-launch copy or a finished migration; when versions match
    /// it stays false, so each call repeats the version check.
    /// </summary>
    public static bool isChecked = false;

    /// <summary>
    /// （必须在主线程中完成）检查平台
    /// </summary>
    public static void CheckPlatform()
    {
        if (isChecked) return;
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the bundled file sits inside the APK archive, so it is addressed by a
            // jar:file URL that is read through WWW rather than File.
            readPath = "jar:file://" + Application.dataPath + "!/assets/bin/Data/ff.db";
        }
        if (IsDataFileExsist())
        {
            DataFileUpdateWork();
        }
    }

    protected static void CreateAndroidFile()
    {
        WWW wwwFile = new WWW(readPath);
        // The empty loop blocks the calling thread until the whole file is in memory.
        while (!wwwFile.isDone) { }//必须要等待它执行完成
        FileStream fs = File.Create(writePath);
        // The downloaded bytes become the writable copy; File.Create truncates any existing file
        // first.
        fs.Write(wwwFile.bytes, 0, wwwFile.size);
        fs.Close();
    }

    /// <summary>
    /// 预置数据文件存在，则返回true，否则释放新本地文件并返回false。
    /// </summary>
    /// <returns>true, exsited if false, copied</returns>
    protected static bool IsDataFileExsist()
    {
        if (!File.Exists(writePath))//不存在读写文件时
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                CreateAndroidFile();
            }
            else
            {
                File.Copy(readPath, writePath);
            }
            // First launch returns false, so CheckPlatform skips the version check on a file that
            // is a fresh bundled copy.
            isChecked = true;
            return false;
        }
        return true;
    }

    protected static void DataFileUpdateWork()
    {
        // Removes a temp file left from an earlier update; File.Delete does not throw when the
        // file is absent.
        File.Delete(writeTempPath);
        Debug.Log("Read write version");
        // DbManagerEx queries whichever path was last set, so it must point at the writable copy
        // before the build info is read, and the connection is closed before any file is copied.
        DbManagerEx.set_path(writePath);
        BuildInfoAttribute writeInfo = BuildInfoAttribute.GetBuildInfo();
        DbManagerEx.getInstance().close_connection();
        // Without build info in the writable copy nothing is migrated and isChecked stays false.
        if (writeInfo == null)
        {
            Debug.Log("Write Build Info is null!!!");
            return;
        }
        Debug.Log("Write version => " + writeInfo.buildVer);
        Debug.Log("Read read version");
        string readVersion = Singleton2Mono<DevelopmentInfo>.GetInstance().version;
        Debug.Log("Read version => " + readVersion);
        // Migration runs only when the app version compares greater than the stored build version;
        // an equal or older app leaves the file alone.
        if (CommonUtils.CompareVersion(readVersion, writeInfo.buildVer) == EquationSign.eGreatThan)
        {
            // The old user database is kept as the temp copy so its rows can still be read after
            // ff.db is overwritten.
            File.Copy(writePath, writeTempPath, true);
            if (Application.platform == RuntimePlatform.Android)
            {
                CreateAndroidFile();
            }
            else
            {
                File.Copy(readPath, writePath, true);
            }
            Debug.Log("Read temp data");
            // All user data is read from the temp copy into memory first; the connection is then
            // closed and the path switched, so every later write lands in the new file.
            DbManagerEx.set_path(writeTempPath);
            List<UserHeroAttribute> userHeros = UserHeroAttribute.getClassArray(true);
            List<HeroAttrClone> heroes = HeroAttrClone.getClassArray(true);
            List<HeroAttrClonePlus> heroPlus = HeroAttrClonePlus.getClassArray(true);
            List<UserHeroEquipAttribute> equips = UserHeroEquipAttribute.getClassArray(true);
            List<EquipBindPrefixAttribute> prefix = EquipBindPrefixAttribute.getClassArray(true);
            List<EquipBindSuffixAttribute> suffix = EquipBindSuffixAttribute.getClassArray(true);
            List<BattleScoresAttribute> rankings = DataFactory.GetRankingPerMonth(5);//读取前五名排名信息
            List<UserStarsAttribute> stars = UserStarsAttribute.getClassArray(true);
            List<GodAttribute> gods = GodAttribute.getClassArray(true);
            List<HintAttribute> hints = HintAttribute.getClassArray(true);
            List<int> monsters = MonsterDatabase.QueryMonsterPatibleList();
            List<AuxiliaryAttribute> roleWords = AuxiliaryAttribute.getClassArray(true);
            List<EquipBaseAttribute> equipBaseInfo = EquipBaseAttribute.getClassArray(true);
            List<PropAttribute> propBaseInfo = PropAttribute.getClassArray(true);
            UserPlayInfoAttribute userPlayInfo = UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.uuid);
            UserPropertyAttribute userProperty = UserPropertyAttribute.GetUserProperty(GameData.uuid);
            int userActiveHeroId = UserActiveHeroAttribute.GetUserActiveHeroId(GameData.uuid);
            DbManagerEx.getInstance().close_connection();
            Debug.Log("Write data");
            DbManagerEx.set_path(writePath);
            // Each list is restored only when not empty; whole user rows go back through
            // SaveOrUpdate, but for bundled tables such as heroes, gods, hints, equipment and
            // props only flags or prices are copied onto the fresh rows.
            if (CommonUtils.IsNotEmpty(userHeros))
            {
                foreach (UserHeroAttribute userHero in userHeros)
                {
                    userHero.SaveOrUpdate();
                }
            }
            if (CommonUtils.IsNotEmpty(heroes))
            {
                foreach (HeroAttrClone hero in heroes)
                {
                    hero.Change2Unlock(hero.isUnlock);
                }
            }
            if (CommonUtils.IsNotEmpty(heroPlus))
            {
                foreach (HeroAttrClonePlus hero in heroPlus)
                {
                    hero.UpdateDataByType();
                }
            }
            if (CommonUtils.IsNotEmpty(equips))
            {
                foreach (UserHeroEquipAttribute equip in equips)
                {
                    equip.SaveOrUpdate();
                }
            }
            if (CommonUtils.IsNotEmpty(prefix))
            {
                foreach (EquipBindPrefixAttribute item in prefix)
                {
                    item.SaveOrUpdate();
                }
            }
            if (CommonUtils.IsNotEmpty(suffix))
            {
                foreach (EquipBindSuffixAttribute item in suffix)
                {
                    item.SaveOrUpdate();
                }
            }
            if (CommonUtils.IsNotEmpty(gods))
            {
                foreach (GodAttribute item in gods)
                {
                    item.Change2Enable(item.isEnabled);
                    item.Change2Unlock(item.isUnlock);
                }
            }
            if (CommonUtils.IsNotEmpty(rankings))
            {
                foreach (BattleScoresAttribute item in rankings)
                {
                    DataFactory.InsertBattleScores(item);
                }
            }
            if (CommonUtils.IsNotEmpty(stars))
            {
                foreach (UserStarsAttribute star in stars)
                {
                    UserStarsAttribute.UpdateStarNumsEx(star.mainType, star.subType, star.starNums);
                }
            }
            if (CommonUtils.IsNotEmpty(hints))
            {
                foreach (HintAttribute hint in hints)
                {
                    hint.UpdateShowState(hint.isShowed);
                }
            }
            if (CommonUtils.IsNotEmpty(monsters))
            {
                foreach (int monsterId in monsters)
                {
                    MonsterDatabase.InsertToMonsterBookTable(monsterId);
                }
            }
            if (CommonUtils.IsNotEmpty(roleWords))
            {
                foreach (AuxiliaryAttribute roleWord in roleWords)
                {
                    roleWord.Change2Showed(roleWord.isShowed);
                }
            }
            if (CommonUtils.IsNotEmpty(equipBaseInfo))
            {
                foreach (EquipBaseAttribute item in equipBaseInfo)
                {
                    item.UpdatePrice(item.price);
                }
            }
            if (CommonUtils.IsNotEmpty(propBaseInfo))
            {
                foreach (PropAttribute item in propBaseInfo)
                {
                    item.UpdatePrice(item.price);
                }
            }
            if (userPlayInfo != null)
            {
                UserPlayInfoAttribute.UpdateCurrentLvl(GameData.uuid, userPlayInfo.curLvl);
                UserPlayInfoAttribute.UpdateCurrentArenaLvl(GameData.uuid, userPlayInfo.curArenaLvl);
            }
            if (userProperty != null)
            {
                UserPropertyAttribute.UpdateUserProrperty(userProperty.tokenCoins, userProperty.goldCoins);
            }
            // Unlike the other values, the active hero id is written back without any check.
            UserActiveHeroAttribute.UpdateUserActiveHero(GameData.uuid, userActiveHeroId);
            DbManagerEx.getInstance().close_connection();

            // Marked done only here, so a migration that throws before this point is attempted
            // again on the next call.
            isChecked = true;
        }
    }
}
