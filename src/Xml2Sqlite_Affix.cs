/*
 * Imports affix prefix and suffix templates from PrefixTemplete.xml and SuffixTemplete.xml into
 * prefix_templete and suffix_templete, with one background thread per import. Each Start method
 * sets its busy flag and wraps an Add method in try/finally. The Add method checks and loads the
 * file with XmlWork, deletes the table's rows and inserts each Row's single Col through
 * reflection. It then renames the file with a timestamp. Both files deserialize into
 * AffixRowAttribute, so they must share one shape.
 */
using System; // std io
using System.Collections.Generic; // List
using System.IO; // file io
using System.Threading; // Thread
using System.Xml; // XmlDocument, XmlNode, XmlNodeList
using System.Xml.Serialization; // Serialize

using LuaInterface; // Lua;

using UnityEngine;

/// <summary>
/// Each public field is written as a database column of the same name, so adding, renaming or
/// removing a field changes what the insert writes. A string left out of the XML stays null and
/// makes the insert throw.
/// </summary>
[Serializable]
public class AffixColAttribute {
    public string type; // TYPE00000001
    public string name; // 前缀NAME
    public string name_en;
    public string detail; // 装备附加属性（text）
    public string detail_en;

    public float min_val; // 数值范围，最小值
    public float max_val; // 数值范围，最大值
    public int level; // 附加属性本身等级
    public string trigger_state; // 触发状态（no_round, hit_round, none）
    public float trigger_rate; // 触发率（90表示百分比）
    public int round; // 持续回合数
    public int target_num; // 技能目标个数
    public int price; // 装备附加属性价格
}

/// <summary>
/// Holds one Col element, so each Row in the file becomes exactly one database row.
/// </summary>
[Serializable]
public class AffixRowAttribute {
    public AffixColAttribute Col;
}

/// <summary>
/// [XmlElement] lets Row elements sit directly under the root, which XmlSerializer expects to be
/// named PrefixTemplete after the class.
/// </summary>
public class PrefixTemplete {
    [XmlElement("Row")]
    public List<AffixRowAttribute> rows = null;
}

public class SuffixTemplete {
    [XmlElement("Row")]
    public List<AffixRowAttribute> rows = null;
}

public class Xml2Sqlite_Affix {

    public Xml2Sqlite_Affix() {

    }

    protected static string xmlDirPath = Application.dataPath + "/Xml_work";

    public static bool isPrefixWorking = false;

    public static bool isSuffixWorking = false;

    /// <summary>
    /// Returns at once if an import is running; the work happens on a new thread, whose exceptions
    /// do not reach this caller.
    /// </summary>
    public static void PrefixTempleteWork() {
        if (isPrefixWorking) {
            return;
        }
        Thread t = new Thread(StartPrefixTempleteWork);
        t.Start();
    }

    // 将Prefix xml数据整理到db中保存
    protected static void StartPrefixTempleteWork() {
        isPrefixWorking = true;
        // The finally block clears the flag however AddPrefixTemplete ends, including its throws
        // for a missing or empty file.
        try {
            AddPrefixTemplete();
        } finally {
            isPrefixWorking = false;
        }
    }

    protected static void AddPrefixTemplete() {
        string xmlPath = xmlDirPath + "/PrefixTemplete.xml";
        if (!XmlWork.CheckExist(xmlPath)) {
            isPrefixWorking = false;
            Debug.Log("PrefixTemplete file not exist");
            throw new ArgumentNullException("PrefixTemplete file not exist");
        }

        PrefixTemplete xml = XmlWork.Load<PrefixTemplete>(xmlPath);
        if (xml == null || xml.rows == null) {
            isPrefixWorking = false;
            Debug.Log("prefix list Error");
            throw new ArgumentNullException("prefix list Error");
        }

        // The table is emptied only after the file has loaded, and the file is renamed only after
        // every insert has returned.
        CleanDBTable("prefix_templete"); // 清理db原数据

        // 将整理的数据录入到db
        for (int i = 0; i < xml.rows.Count; i++) {
            InsertToDB("prefix_templete", xml.rows[i]);
        }

        // After the rename, a repeated call throws at the existence check until a new
        // PrefixTemplete.xml is placed in the folder.
        XmlWork.RenameFile(xmlDirPath, "PrefixTemplete.xml", "PrefixTemplete_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"); // 完成，改名
    }

    public static void SuffixTempleteWork() {
        if (isSuffixWorking) {
            return;
        }
        Thread t = new Thread(StartSuffixTempleteWork);
        t.Start();
    }

    // 将Suffix xml数据整理到db中保存
    protected static void StartSuffixTempleteWork() {
        isSuffixWorking = true;
        try {
            AddSuffixTemplete();
        } finally {
            isSuffixWorking = false;
        }
    }

    protected static void AddSuffixTemplete() {
        string xmlPath = xmlDirPath + "/SuffixTemplete.xml";
        if (!XmlWork.CheckExist(xmlPath)) {
            isSuffixWorking = false;
            Debug.Log("SuffixTemplete file not exist");
            throw new ArgumentNullException("SuffixTemplete file not exist");
        }

        SuffixTemplete xml = XmlWork.Load<SuffixTemplete>(xmlPath);
        if (xml == null || xml.rows == null) {
            isSuffixWorking = false;
            Debug.Log("suffix list Error");
            throw new ArgumentNullException("suffix list Error");
        }

        CleanDBTable("suffix_templete"); // 清理db原数据
        for (int i = 0; i < xml.rows.Count; i++) {
            InsertToDB("suffix_templete", xml.rows[i]);
        }

        XmlWork.RenameFile(xmlDirPath, "SuffixTemplete.xml", "SuffixTemplete_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"); // 完成，改名
    }

    protected static void CleanDBTable(string tableName) {
        DbManager.GetInstance().DeleteAll(tableName);
    }

    /// <summary>
    /// Builds one insert from row.Col. The arrays have one slot per public field of
    /// AffixColAttribute, 13 here, filled from index 0 because j is raised after each write. A Row
    /// without a Col element leaves c null, and GetType throws.
    /// </summary>
    protected static void InsertToDB(string tableName, AffixRowAttribute row) {
        if (row == null) {
            return;
        }

        int length = typeof(AffixColAttribute).GetFields().Length;
        string[] fields = new string[length];
        string[] values = new string[length];

        AffixColAttribute c = row.Col;
        int j = 0;
        System.Reflection.FieldInfo[] members = c.GetType().GetFields();
        foreach (System.Reflection.FieldInfo prop in members) {
            if (prop == null) {
                continue;
            }

            fields[j] = prop.Name;
            values[j] = prop.GetValue(c).ToString();
            j++;
        }

        Mono.Data.Sqlite.SqliteDataReader sqReader = DbManager.GetInstance().InsertIntoSpecific(tableName, fields, values);
        if (sqReader.RecordsAffected > 0) {
            sqReader.Close();
        }
    }

    /// <summary>
    /// Writes one database row per column object from row.GetColList(). Each holds only that
    /// column's public fields with no id slot, indexed from 0 as in the affix overload.
    /// </summary>
    protected static void InsertToDB(string tableName, RowAttribute row) {
        if (row == null) {
            return;
        }

        int length = typeof(ColAttribute).GetFields().Length; // ColAttribute
        List<ColAttribute> colS = row.GetColList();
        for (int i = 1; i <= colS.Count; i++) {
            int j = 0;
            string[] fields = new string[length];
            string[] values = new string[length];

            ColAttribute c = colS[i - 1] as ColAttribute;
            System.Reflection.FieldInfo[] members = c.GetType().GetFields();
            foreach (System.Reflection.FieldInfo prop in members) {
                if (prop == null) {
                    continue;
                }
                fields[j] = prop.Name;
                values[j] = prop.GetValue(c).ToString();
                j++;
            }

            Mono.Data.Sqlite.SqliteDataReader sqReader = DbManager.GetInstance().InsertIntoSpecific(tableName, fields, values);
            if (sqReader.RecordsAffected > 0) {
                sqReader.Close();
            }
        }
    }
}
