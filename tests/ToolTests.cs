// The developer tools: the F1 tool panel's XML imports and checks, the cheat keys, the database
// upgrade at start, the build tools and the debug helpers, each run through its own code.
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new ToolTests for every test and calls Dispose after it, so each test starts with
/// the player build type and the XML folder as the panel tests found it.
/// </summary>
public class ToolTests : IDisposable
{
    /// <summary>
    /// Paths of the files in the XML folder, taken when the tool panel opens; it stays null in
    /// tests that never open the panel, and then Dispose leaves the folder alone.
    /// </summary>
    string[] xmlBefore;

    // The cheat keys and the tool panel act only off a player's build; the XML folder holds only
    // what it held before.
    public void Dispose()
    {
        // The build type is static state shared by every test, so a testing build set by one test
        // would otherwise make cheat keys act in the next.
        DevelopmentInfo.buildType = BuildType.ePlayer;
        if (xmlBefore == null) return;
        // Directory.GetFiles returns paths joined onto the folder path, in the same form as the
        // snapshot, so IndexOf matches files that were there before and keeps them.
        foreach (string file in Directory.GetFiles(XmlDir()))
        {
            // Anything not in the snapshot was written during the test: the XML inputs, their
            // time-stamped renames and the verify lists.
            if (Array.IndexOf(xmlBefore, file) < 0) File.Delete(file);
        }
        // The folder goes only when nothing is left in it, which is the case where OpenToolPanel
        // created it; a folder with earlier content stays.
        if (Directory.GetFileSystemEntries(XmlDir()).Length == 0) Directory.Delete(XmlDir());
    }

    static string XmlDir()
    {
        // FileEncodeWorkAddsBom swaps Application.dataPath and restores it in a finally block, so
        // this path is the same in setup and in Dispose.
        return Path.Combine(Application.dataPath, "Xml_work");
    }

    // The dungeon scene of a testing build, with the F1 tool panel open; the XML folder exists.
    void OpenToolPanel()
    {
        // The scene starts first; the build type is set after it.
        Game.Start("diablo");
        // The panel does not act in a player's build, so the build type must change before F1 is
        // pressed.
        DevelopmentInfo.buildType = BuildType.eTesting;
        // The folder is created before the snapshot because Directory.GetFiles throws on a folder
        // that does not exist.
        Directory.CreateDirectory(XmlDir());
        // The snapshot is taken before any WriteXml call, so the test's own files count as new and
        // Dispose deletes them.
        xmlBefore = Directory.GetFiles(XmlDir());
        Key(KeyCode.F1);
    }

    static void Key(params KeyCode[] keys)
    {
        // All keys are queued before a single step, so modifier and key land in the same frame;
        // Shift+F8 and Ctrl+Shift+F8 depend on this.
        foreach (KeyCode key in keys) Input.QueueKey(key);
        EngineLoop.Step();
    }

    static void Press(string button)
    {
        // The button is picked by its label text, and one step runs the frame that handles the
        // press.
        GUI.QueueButton(button);
        EngineLoop.Step();
    }

    static void WriteXml(string name, string root, string rows)
    {
        // For example, WriteXml("A.xml", "R", "<Row/>") writes the XML declaration, a newline,
        // then "<R><Row/></R>" and a newline.
        File.WriteAllText(Path.Combine(XmlDir(), name), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<" + root + ">" + rows + "</" + root + ">\n");
    }

    // The import runs on a thread; it is done when the file has its time-stamped name and the
    // busy flag is down.
    static void WaitForImport(string name, Func<bool> busy)
    {
        // Polls at most 400 times, 25 ms apart, about ten seconds, until a "name_*.xml" file
        // exists and the busy flag is down; on timeout the loop just ends and the asserts below
        // fail.
        for (int i = 0; i < 400 && (Directory.GetFiles(XmlDir(), name + "_*.xml").Length == 0 || busy()); i++) Thread.Sleep(25);
        // A finished import leaves no file under the plain name and exactly one renamed copy.
        Assert.False(File.Exists(Path.Combine(XmlDir(), name + ".xml")));
        Assert.Single(Directory.GetFiles(XmlDir(), name + "_*.xml"));
    }

    static int Rows(string table, string col = null, string value = null)
    {
        // With no column the whole table is counted; otherwise one equality condition, with the
        // value passed as a string, such as affix_id "7".
        if (col == null) return DbManager.GetInstance().GetRowCount(table);
        return DbManager.GetInstance().GetRowCountWhere(table, new[] { col }, new[] { "=" }, new[] { value });
    }

    static string EquipCol(string type, string quality, int level)
    {
        // Only the equip type, quality and level vary; every other requirement field is eUnknow.
        return "<req_equip_type>" + type + "</req_equip_type><req_weapon_atk_range>eUnknow</req_weapon_atk_range>"
            + "<req_equip_class_type>eUnknow</req_equip_class_type><req_equip_sub_type>eUnknow</req_equip_sub_type>"
            + "<req_weapon_by_hand>eUnknow</req_weapon_by_hand><req_equip_quality>" + quality + "</req_equip_quality>"
            + "<req_affix_level>" + level + "</req_affix_level>";
    }

    static string AffixRow(string type, string name, int level)
    {
        // One Row holding one Col; name and name_en get the same text, and value range, price and
        // trigger fields are fixed.
        return "<Row><Col><type>" + type + "</type><name>" + name + "</name><name_en>" + name + "</name_en><detail>+{0}</detail>"
            + "<detail_en>+{0}</detail_en><min_val>1</min_val><max_val>4</max_val><level>" + level + "</level>"
            + "<trigger_state>none</trigger_state><trigger_rate>0</trigger_rate><round>0</round><target_num>0</target_num>"
            + "<price>15</price></Col></Row>";
    }

    [Fact]
    public void EquipAffixTemplatesImportFromToolPanel()
    {
        OpenToolPanel();
        // One XML row with affix id 7 and two columns, the second defensive and rare.
        WriteXml("EquipPrefix.xml", "EquipPrefixTemplete", "<Row><affix_id>7</affix_id><Col1>" + EquipCol("eOffensive", "eMagic", 3)
            + "</Col1><Col2>" + EquipCol("eDefensive", "eRare", 4) + "</Col2></Row>");
        Press("Equip Prefix Templete");
        WaitForImport("EquipPrefix", () => Xml2Sqlite.isPrefixWorking);
        // The suffix file has a single column, so one row is expected.
        WriteXml("EquipSuffix.xml", "EquipSuffixTemplete", "<Row><affix_id>8</affix_id><Col1>" + EquipCol("eOffensive", "eMagic", 2) + "</Col1></Row>");
        Press("Equip Suffix Templete");
        WaitForImport("EquipSuffix", () => Xml2Sqlite.isSuffixWorking);

        // One row for each column of an XML row, under the row's affix id.
        Assert.Equal(2, Rows("equip_prefix_templete"));
        // Both rows carry id 7, showing the id is copied onto each column's row.
        Assert.Equal(2, Rows("equip_prefix_templete", "affix_id", "7"));
        // Only the second column is eDefensive.
        Assert.Equal(1, Rows("equip_prefix_templete", "req_equip_type", "eDefensive"));
        Assert.Equal(1, Rows("equip_suffix_templete"));
        Assert.Equal(1, Rows("equip_suffix_templete", "affix_id", "8"));
    }

    [Fact]
    public void AffixTemplatesImportFromToolPanel()
    {
        OpenToolPanel();
        // Two Row elements, each with one Col, give two prefix rows.
        WriteXml("PrefixTemplete.xml", "PrefixTemplete", AffixRow("eHitRate", "Keen", 2) + AffixRow("eDex", "Nimble", 3));
        Press("Prefix Templete");
        WaitForImport("PrefixTemplete", () => Xml2Sqlite_Affix.isPrefixWorking);
        WriteXml("SuffixTemplete.xml", "SuffixTemplete", AffixRow("eArmor", "of Iron", 2));
        Press("Suffix Templete");
        WaitForImport("SuffixTemplete", () => Xml2Sqlite_Affix.isSuffixWorking);

        Assert.Equal(2, Rows("prefix_templete"));
        Assert.Equal(1, Rows("prefix_templete", "name", "Nimble"));
        Assert.Equal(1, Rows("suffix_templete"));
        Assert.Equal(1, Rows("suffix_templete", "name", "of Iron"));
    }

    [Fact]
    public void TreasureClassesImportFromToolPanel()
    {
        OpenToolPanel();
        // Both files are written before the single press, which imports them together.
        WriteXml("TcTemplete.xml", "TcTemplete",
            "<Row><Col><type>eTc1</type><name>chest</name><picks>1</picks><unique_base>0</unique_base><rare_base>5</rare_base><magic_base>20</magic_base><nodrop_base>50</nodrop_base></Col></Row>"
            + "<Row><Col><type>eTc2</type><name>gold</name><picks>1</picks><unique_base>0</unique_base><rare_base>0</rare_base><magic_base>0</magic_base><nodrop_base>0</nodrop_base></Col></Row>");
        WriteXml("TcItems.xml", "TcItems",
            "<Row><tc_name>chest</tc_name><Col1><type>eEquip</type><name>Short Sword</name><item_prob>10</item_prob></Col1>"
            + "<Col2><type>eSubTc</type><name>gold</name><item_prob>20</item_prob></Col2></Row>"
            + "<Row><tc_name>gold</tc_name><Col1><type>eGold</type><name>2</name><item_prob>50</item_prob></Col1></Row>");
        Press("Tc Templete");
        // Only TcItems is waited on; the check just after confirms TcTemplete was renamed too.
        WaitForImport("TcItems", () => Xml2Sqlite_Tc.isTcWorking);

        Assert.Single(Directory.GetFiles(XmlDir(), "TcTemplete_*.xml"));
        Assert.Equal(2, Rows("tc_templete"));
        // The XML name text lands in the name_en column.
        Assert.Equal(1, Rows("tc_templete", "name_en", "chest"));
        // Each item names its table, equipment or gold bag, which the import turns into ids.
        Assert.Equal(3, Rows("tc_items"));
        // Short Sword is expected to resolve to equipment id 1, and the gold item named "2" to
        // gold id 2.
        Assert.Equal(1, Rows("tc_items", "equip_id", "1"));
        Assert.Equal(1, Rows("tc_items", "gold_id", "2"));
        // Two conditions, type = eSubTc and sub_tc_id != 0, match only the chest's link to the
        // "gold" table.
        Assert.Equal(1, DbManager.GetInstance().GetRowCountWhere("tc_items", new[] { "type", "sub_tc_id" }, new[] { "=", "!=" }, new[] { "eSubTc", "0" }));
    }

    [Fact]
    public void VerifyAffixWritesBadLists()
    {
        OpenToolPanel();
        // One prefix for every item: enough for a magic item, too few for a rare one.
        WriteXml("EquipPrefix.xml", "EquipPrefixTemplete", "<Row><affix_id>1</affix_id><Col1>" + EquipCol("eUnknow", "eUnknow", 1) + "</Col1></Row>");
        // The prefix must be in the database before Verify Affix runs, so the import is waited on
        // first.
        Press("Equip Prefix Templete");
        WaitForImport("EquipPrefix", () => Xml2Sqlite.isPrefixWorking);
        Press("Verify Affix");
        // Same ten-second polling bound as WaitForImport, ending once both list files exist and
        // the verify work count is back to zero.
        for (int i = 0; i < 400 && (Directory.GetFiles(XmlDir(), "VerifyRare_*.xml").Length == 0
            || Directory.GetFiles(XmlDir(), "VerifyMagic_*.xml").Length == 0 || EquipAffixVerify.workCount > 0); i++) Thread.Sleep(25);

        EquipAffixInfo magic = XmlWork.Load<EquipAffixInfo>(Directory.GetFiles(XmlDir(), "VerifyMagic_*.xml")[0]);
        EquipAffixInfo rare = XmlWork.Load<EquipAffixInfo>(Directory.GetFiles(XmlDir(), "VerifyRare_*.xml")[0]);
        // The magic list holds no rows.
        Assert.Empty(magic.rows);
        // The rare list is expected to hold a level-1 row that asks for one prefix and is marked
        // as not having it.
        Assert.Contains(rare.rows, row => row.affixLvl == 1 && row.prefixNum == 1 && !row.isHasPrefix);
    }

    [Fact]
    public void TreasurePackagesFromToolPanel()
    {
        OpenToolPanel();
        Press("Generate Prefix Package");
        Press("Generate Suffix Package");
        Press("Generate Unique Package");
        // The boxes are read by index, in the order of the three presses: prefix, suffix, unique.
        TreasureBoxMainGame[] boxes = GameData.GetSceneElement("battleLayer2").GetComponentsInChildren<TreasureBoxMainGame>();
        Assert.Equal(3, boxes.Length);
        // A box of every prefix, one of every suffix, one of every unique item.
        Assert.Equal(EquipDatabase.GetAllPrefixAttribute().Count, boxes[0].attr.equipList.Count);
        Assert.Equal(EquipDatabase.GetAllSuffixAttribute().Count, boxes[1].attr.equipList.Count);
        EquipAttribute unique = Assert.Single(boxes[2].attr.equipList);
        Assert.Equal(EquipQuality.eUnique, unique.quality);
        Assert.Single(unique.prefixList);
        Assert.Single(unique.suffixList);
    }

    [Fact]
    public void TestTcLogsOneRoll()
    {
        OpenToolPanel();
        // Console output is captured because the roll is reported only as a line of text.
        StringWriter log = new StringWriter();
        TextWriter stdout = Console.Out;
        Console.SetOut(log);
        // Counting before and after, rather than expecting none, checks only what the press itself
        // added.
        int errors = EngineLoop.exceptions.Count;
        try { Press("Test Tc"); }
        finally { Console.SetOut(stdout); }
        Assert.Equal(errors, EngineLoop.exceptions.Count);
        Assert.Contains("Test Tc => ", log.ToString());
    }

    [Fact]
    public void PlayerBuildIgnoresKeys()
    {
        Game.Start("diablo");
        int gold = GameData.curUserProp.goldCoins;
        // F3, F2 and B each run in their own frame; gold, the log label and the bag must all stay
        // unchanged.
        Key(KeyCode.F3);
        Key(KeyCode.F2);
        Key(KeyCode.B);
        Assert.Equal(gold, GameData.curUserProp.goldCoins);
        Assert.DoesNotContain(DMSystem.log, GUI.labels);
        Assert.False(BackpackInit.Instance.isOpen);

        // A formal build (a festival's) ignores the cheats, but not the hotkeys: B opens the bag.
        DevelopmentInfo.buildType = BuildType.eIGF;
        Key(KeyCode.F10);
        Key(KeyCode.B);
        // F10 leaves killer mode off in this build, while B opens the bag.
        Assert.False(Hero.GetInstance().isKillerMode);
        Assert.True(BackpackInit.Instance.isOpen);
    }

    [Fact]
    public void CheatKeysInTestingBuild()
    {
        Game.Start("diablo");
        DevelopmentInfo.buildType = BuildType.eTesting;
        Hero hero = Hero.GetInstance();
        int gold = GameData.curUserProp.goldCoins;
        int points = hero.geniusPoints;
        Key(KeyCode.F3);
        Key(KeyCode.F10);
        Key(KeyCode.F11);
        Key(KeyCode.F12);
        Key(KeyCode.F5);
        Key(KeyCode.F6);
        // The checks run after all six keys, so they do not tie a key to one effect; gold only has
        // to rise by at least 1000.
        Assert.True(GameData.curUserProp.goldCoins >= gold + 1000);
        Assert.Equal(PropType.eFlyCutter, PropUIManager.propPanelList[0].GetComponent<PropUI>().propType);
        Assert.Equal(PropType.eExcalibur, PropUIManager.propPanelList[1].GetComponent<PropUI>().propType);
        Assert.True(hero.isKillerMode);
        Assert.True(hero.isGodMode);
        Assert.True(DataStatistics.data.isGodMode);
        Assert.Equal(points + 1, hero.geniusPoints);
    }

    [Fact]
    public void ShopCheatKeysOpenShops()
    {
        Game.Start("diablo");
        DevelopmentInfo.buildType = BuildType.eTesting;
        // Each press uses a different modifier set: Shift, Alt, then Ctrl+Shift.
        Key(KeyCode.LeftShift, KeyCode.F8);
        Assert.Equal(BackpackType.eTatoo, BackpackInit.Instance.type);
        Key(KeyCode.LeftAlt, KeyCode.F8);
        Assert.Equal(BackpackType.ePropShop, BackpackInit.Instance.type);
        Key(KeyCode.LeftControl, KeyCode.LeftShift, KeyCode.F8);
        Assert.Equal(BackpackType.eEquipShop, BackpackInit.Instance.type);
    }

    [Fact]
    public void CtrlDownGoesToNextFloor()
    {
        Game.Start("diablo");
        DevelopmentInfo.buildType = BuildType.eTesting;
        int floor = GameData.GetCurrentTask();
        Key(KeyCode.LeftControl, KeyCode.DownArrow);
        // Three seconds of frames pass so the reloaded dungeon is in place before the floor is
        // read.
        Game.Wait(3);
        Assert.Equal(floor + 1, GameData.GetCurrentTask());
        Assert.Equal("diablo", Application.loadedLevelName);
    }

    [Fact]
    public void F9GeneratesProp()
    {
        Game.Start("diablo");
        DevelopmentInfo.buildType = BuildType.eTesting;
        int props = DataStatistics.data.propAppearCounts;
        Key(KeyCode.F9);
        Assert.Equal(props + 1, DataStatistics.data.propAppearCounts);
    }

    [Fact]
    public void F2ShowsDmsLog()
    {
        Game.Start("diablo");
        DevelopmentInfo.buildType = BuildType.eTesting;
        Key(KeyCode.F2);
        Assert.Contains(DMSystem.log, GUI.labels);
        Press("Close");
        // One more frame runs after the Close press before the labels are checked again.
        EngineLoop.Step();
        Assert.DoesNotContain(DMSystem.log, GUI.labels);
    }

    [Fact]
    public void StatisticsCountTheRunAndSave()
    {
        Game.Start("diablo");
        // Reset first, so the total reflects only the 40 gold gained here.
        DataStatistics.Reset();
        Hero.GetInstance().ChangeGoldCoins(40);
        DataStatistics.SubTotal();
        // Save returns the path of the file it wrote, which is then read back.
        string path = DataStatistics.Save();
        DataInfo saved = XmlWork.Load<DataInfo>(path);
        Assert.True(saved.gainedCoins >= 40);
        Assert.Equal(DataStatistics.total.gainedCoins, saved.gainedCoins);
    }

    static string TempDir(string name)
    {
        // One folder per process, emptied on every call so a rerun starts clean.
        string dir = Path.Combine(Path.GetTempPath(), "tool-tests-" + Environment.ProcessId, name);
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// CallerFilePath supplies this source file's path at compile time, so src is found beside the
    /// tests folder wherever the tests run.
    /// </summary>
    static string Src([CallerFilePath] string path = "")
    {
        return Path.Combine(Path.GetDirectoryName(path), "..", "src");
    }

    // Runs the action with the working directory set to dir (the tools write beside the editor).
    static void InFolder(string dir, Action action)
    {
        string cwd = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(dir);
        try { action(); }
        finally { Directory.SetCurrentDirectory(cwd); }
    }

    [Fact]
    public void DatabaseIsCopiedOnFirstRun()
    {
        // Starting the first scene copies the database to the write path and records build version
        // 0.9.
        Game.Start("start");
        Assert.True(File.Exists(PlatformWork.writePath));
        Assert.True(PlatformWork.isChecked);
        Assert.Equal("0.9", BuildInfoAttribute.GetBuildInfo().buildVer);
    }

    // A newer build's version may have more parts than the stored one.
    [Theory]
    [InlineData("1.0")]
    [InlineData("0.9.1")]
    public void NewerVersionUpgradesDatabaseAndKeepsPlayerData(string version)
    {
        Game.Start("start");
        // Player data is written first so the upgrade can be shown to keep it.
        UserPropertyAttribute.UpdateUserProrperty(3, 777);
        MonsterDatabase.InsertToMonsterBookTable(2);
        // The connection is closed so the database file is released before the upgrade runs.
        DbManagerEx.getInstance().close_connection();
        Singleton2Mono<DevelopmentInfo>.GetInstance().version = version;
        // Clearing the flag makes CheckPlatform run its check again, now with the newer version.
        PlatformWork.isChecked = false;

        PlatformWork.CheckPlatform();

        Assert.True(PlatformWork.isChecked);
        // The upgrade leaves a file at the temporary write path.
        Assert.True(File.Exists(PlatformWork.writeTempPath));
        Assert.Equal(777, UserPropertyAttribute.GetUserProperty(GameData.uuid).goldCoins);
        Assert.Contains(2, MonsterDatabase.QueryMonsterPatibleList());
    }

    [Fact]
    public void VersionWorkWritesBuildInfo()
    {
        Game.Start("start");
        // build.bat is a Windows batch file that writes sum.txt; a shell script stands in for it.
        string dir = TempDir("build");
        Directory.CreateDirectory(Path.Combine(dir, "Assets", "BuildWork"));
        // The script sits at Assets/BuildWork/build.bat, relative to the working directory
        // InFolder sets.
        string script = Path.Combine(dir, "Assets", "BuildWork", "build.bat");
        File.WriteAllText(script, "#!/bin/sh\necho total:4300 > sum.txt\n");
        // File.SetUnixFileMode works only on Unix-like systems, where the script needs the execute
        // bit to run.
        File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

        InFolder(dir, BuildWork.VersiontWork);

        // The expected version follows from the total of 4300 the script writes.
        Assert.Equal("0.20.0", BuildInfoAttribute.GetBuildInfo().buildVer);
    }

    [Fact]
    public void RestDatabaseResetsPlayerData()
    {
        Game.Start("start");
        UserPropertyAttribute.UpdateUserProrperty(3, 777);
        MonsterDatabase.InsertToMonsterBookTable(2);

        // Player gold and the monster book are expected back at their empty state after this.
        BuildWork.RestDatabase();
        // It ends by releasing the file (for the build to copy it); the game opens it anew.
        DbManagerEx.getInstance().close_connection();

        Assert.Equal(0, UserPropertyAttribute.GetUserProperty(GameData.uuid).goldCoins);
        Assert.Empty(MonsterDatabase.QueryMonsterPatibleList());
    }

    [Fact]
    public void BuildLabelShowsBuildInfo()
    {
        Game.Start("start");
        Assert.Equal("0.9", Singleton2Mono<DevelopmentInfo>.GetInstance().version);
        // The label puts the version in brackets, followed by a space and more text.
        Assert.Contains(GUI.labels, text => text.StartsWith("Development Build For Testing[0.9] "));
    }

    [Fact]
    public void FrameRateShowerCountsFrames()
    {
        Game.Start("start");
        // The shower is created as its own scene root; after three seconds of frames the label
        // reads 21 FPS.
        GameObject.CreateSceneRoot<FrameRateShower>();
        Game.Wait(3);
        Assert.Contains("FPS : 21", GUI.labels);
    }

    [Fact]
    public void DebugInfoSavesAndLoadsTheHero()
    {
        Game.Start("start");
        SerializeObject saved = null;
        // The temporary folder is the working directory, so DebugInfo's files go there and start
        // out absent.
        InFolder(TempDir("debug"), () =>
        {
            // With no saved file, Load gives experience 45.
            Assert.Equal(45, DebugInfo.Load().exp);
            DebugInfo.UpdateLvlAndExp(3, 120, 2, null);
            EquipAttribute sword = new EquipAttribute();
            sword.name = "sword";
            DebugInfo.UpdateEquip(new ArrayList { sword });
            // Loaded inside the folder, since the file is read relative to the working directory.
            saved = DebugInfo.Load();
        });
        Assert.Equal(3, saved.level);
        Assert.Equal("sword", saved.equipList[0].name);
    }

    [Fact]
    public void FileEncodeWorkAddsBom()
    {
        string data = TempDir("encode");
        Directory.CreateDirectory(Path.Combine(data, "Scripts", "Tools"));
        string copy = Path.Combine(data, "Scripts", "Tools", "FrameRateShower.cs");
        // The copy sits at Scripts/Tools under the swapped data path.
        File.Copy(Path.Combine(Src(), "FrameRateShower.cs"), copy);
        byte[] before = File.ReadAllBytes(copy);
        string dataPath = Application.dataPath;
        // DoWork reads Application.dataPath, which is restored in the finally block so other tests
        // see the real path.
        Application.dataPath = data;
        try { FileEncodeWork.DoWork(); }
        finally { Application.dataPath = dataPath; }
        byte[] after = File.ReadAllBytes(copy);
        // The three bytes are the UTF-8 byte order mark.
        Assert.Equal(new byte[] { 0xef, 0xbb, 0xbf }, after[..3]);
        // The rest of the file is byte for byte the original.
        Assert.Equal(before, after[3..]);
    }
}
