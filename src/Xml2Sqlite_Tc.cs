/*
 * Imports Tc templates and Tc items from TcTemplete.xml and TcItems.xml into tc_templete and
 * tc_items on one background thread. Templates go first because each item row stores ids looked up
 * by name in tc_templete and equip_templete; if the template import throws, the items are not
 * imported. Item columns are filtered by ItemsColAttribute.CheckValid through
 * ItemsRowAttribute.GetColList. Each valid column is written as one row, with an id column chosen
 * by GetFieldName.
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
/// InsertToDB writes every public field here as a column of the same name and appends name_en with
/// the value of name.
/// </summary>
[Serializable]
public class TcColAttribute {
    public string type; // TC00000001
    public string name; // TC名字（叫啥呢）
    public int picks; // 抽取次数
    public int unique_base; // 抽取稀有度：神器
    public int rare_base; // 抽取稀有度：稀有
    public int magic_base; // 抽取稀有度：魔法
    public int nodrop_base; // 抽取稀有度：无掉落
}

[Serializable]
public class TcRowAttribute {
    public TcColAttribute Col;
}

public class TcTemplete {
    [XmlElement("Row")]
    public List<TcRowAttribute> rows = null;
}


/// <summary>
/// Not copied by reflection: InsertToDB writes type, the id resolved from type and name, and
/// item_prob explicitly.
/// </summary>
[Serializable]
public class ItemsColAttribute {
    public string type; // eSubTc/子掉落，eEquip/装备，eGold/金币
    public string name; // 具体型号

    public int item_prob; // probability
    public ItemsColAttribute() {

    }

    /// <summary>
    /// A column counts only when both type and name are non-empty; item_prob is not checked, so a
    /// column that omits it is stored with 0.
    /// </summary>
    public bool CheckValid() {
        if (type == null || type == string.Empty || name == null || name == string.Empty) {
            return false;
        }
        return true;
    }
}
[Serializable]
public class ItemsRowAttribute {    
    // tc类型
    public string tc_name;

    // 子TC类型还是物品类型，目前就他们俩
    public ItemsColAttribute Col1;
    public ItemsColAttribute Col2;
    public ItemsColAttribute Col3;
    public ItemsColAttribute Col4;
    public ItemsColAttribute Col5;
    public ItemsColAttribute Col6;
    public ItemsColAttribute Col7;
    public ItemsColAttribute Col8;
    public ItemsColAttribute Col9;
    public ItemsColAttribute Col10;
    /// <summary>
    /// Reads fields Col1 to Col10 by name through reflection and keeps the non-null, valid ones in
    /// order. Gaps are allowed, so a row with only Col1 and Col3 set gives two entries. Renaming a
    /// Col field makes GetField return null, and that column is skipped.
    /// </summary>
    public List<ItemsColAttribute> GetColList() {
        List<ItemsColAttribute> list = new List<ItemsColAttribute>();
        for (int i = 1; i <= 10; i++) {
            string colTag = "Col" + i.ToString();
            System.Reflection.FieldInfo prop = this.GetType().GetField(colTag);
            ItemsColAttribute col = null;
            if (prop != null) {
                col = ((ItemsColAttribute)prop.GetValue(this));
            }

            if (col != null && col.CheckValid()) {
                list.Add((ItemsColAttribute)prop.GetValue(this));
            }
        }
        return list;
    }
}

public class TcItems {
    [XmlElement("Row")]
    public List<ItemsRowAttribute> rows = null;
}

public partial class Xml2Sqlite_Tc {

    public Xml2Sqlite_Tc() {

    }

    protected static string xmlDirPath = Application.dataPath + "/Xml_work";

    public static bool isTcWorking = false;

    /// <summary>
    /// Returns at once if an import is running; the import runs on a new thread, whose exceptions
    /// never reach this caller.
    /// </summary>
    public static void TcTempleteWork() {
        if (isTcWorking) {
            return;
        }
        Thread t = new Thread(StartTcTempleteWork);
        t.Start();
    }

    /// <summary>
    /// Order matters: item rows resolve Tc names against tc_templete, so the templates must be in
    /// the table first.
    /// </summary>
    protected static void StartTcTempleteWork() {
        isTcWorking = true;
        try {
            AddTcTemplete();
            AddTcItems();
        } finally {
            isTcWorking = false;
        }
    }

    protected static void AddTcTemplete() {
        string xmlPath = xmlDirPath + "/TcTemplete.xml";
        if (!XmlWork.CheckExist(xmlPath)) {
            isTcWorking = false;
            Debug.Log("TcTemplete file not exist");
            throw new ArgumentNullException("TcTemplete file not exist");
        }

        TcTemplete xml = XmlWork.Load<TcTemplete>(xmlPath);
        if (xml == null || xml.rows == null) {
            isTcWorking = false;
            Debug.Log("tc list Error");
            throw new ArgumentNullException("tc list Error");
        }

        CleanDBTable("tc_templete"); // 清理db原数据

        // 将整理的数据录入到db
        for (int i = 0; i < xml.rows.Count; i++) {
            InsertToDB("tc_templete", xml.rows[i]);
        }

        XmlWork.RenameFile(xmlDirPath, "TcTemplete.xml", "TcTemplete_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"); // 完成，改名
    }

    protected static void AddTcItems() {
        string xmlPath = xmlDirPath + "/TcItems.xml";
        if (!XmlWork.CheckExist(xmlPath)) {
            isTcWorking = false;
            Debug.Log("TcItems file not exist");
            throw new ArgumentNullException("TcItems file not exist");
        }

        TcItems xml = XmlWork.Load<TcItems>(xmlPath);
        if (xml == null || xml.rows == null) {
            isTcWorking = false;
            Debug.Log("items list Error");
            throw new ArgumentNullException("items list Error");
        }

        // tc_items is emptied only after TcItems.xml has loaded, then refilled from it.
        CleanDBTable("tc_items"); // 清理db原数据
        for (int i = 0; i < xml.rows.Count; i++) {
            InsertToDB("tc_items", xml.rows[i]);
        }

        XmlWork.RenameFile(xmlDirPath, "TcItems.xml", "TcItems_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"); // 完成，改名
    }

    protected static void CleanDBTable(string tableName) {
        DbManager.GetInstance().DeleteAll(tableName);
    }

    /// <summary>
    /// The arrays have one slot per public field plus one. TcColAttribute has 7 fields, so slots 0
    /// to 6 take the fields and slot 7 takes name_en. A Row without a Col element leaves c null,
    /// and GetType throws.
    /// </summary>
    protected static void InsertToDB(string tableName, TcRowAttribute row) {
        if (row == null) {
            return;
        }

        int length = typeof(TcColAttribute).GetFields().Length + 1; // TcColAttribute
        string[] fields = new string[length];
        string[] values = new string[length];

        TcColAttribute c = row.Col;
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
        fields[j] = "name_en";
        values[j] = c.name;

        Mono.Data.Sqlite.SqliteDataReader sqReader = DbManager.GetInstance().InsertIntoSpecific(tableName, fields, values);
        if (sqReader.RecordsAffected > 0) {
            sqReader.Close();
        }
    }

    /// <summary>
    /// Writes one tc_items row per valid column, filling four slots: tc_id from the row's tc_name,
    /// type, the id column named by GetFieldName, and item_prob. The arrays are sized from
    /// ItemsColAttribute's three public fields plus one; adding a field there leaves trailing null
    /// slots. A column with type eEquip and name X gives fields tc_id, type, equip_id, item_prob,
    /// with X's id taken from equip_templete.
    /// </summary>
    protected static void InsertToDB(string tableName, ItemsRowAttribute row) {
        if (row == null) {
            return;
        }

        int length = typeof(ItemsColAttribute).GetFields().Length + 1; // ItemsColAttribute

        List<ItemsColAttribute> colS = row.GetColList();
        for (int i = 1; i <= colS.Count; i++) {
            string[] fields = new string[length];
            string[] values = new string[length];

			int tcId = GetId("eTc", row.tc_name);
            fields[0] = "tc_id";
            values[0] = tcId.ToString();

            ItemsColAttribute c = colS[i - 1] as ItemsColAttribute;
			if (c != null) {
				fields[1] = "type";
				values[1] = c.type;
				fields[2] = GetFieldName(c.type);
				int id = GetId(c.type, c.name);
				values[2] = id.ToString();
				fields[3] = "item_prob";
				values[3] = c.item_prob.ToString();

				Mono.Data.Sqlite.SqliteDataReader sqReader = DbManager.GetInstance().InsertIntoSpecific(tableName, fields, values);
				if (sqReader.RecordsAffected > 0) {
					sqReader.Close();
				}
			}
        }
    }

    /// <summary>
    /// The id of the row called name: tc_templete for eTc and eSubTc, equip_templete for eEquip;
    /// a gold bag is named by its id. 0 when there is none.
    /// </summary>
    protected static int GetId(string type, string name) {
        int id = 0;
        // TryParse sets id to 0 when name is not an integer, so "50" gives 50 and "abc" gives 0.
        if (type.Equals("eGold")) {
            int.TryParse(name, out id);
            return id;
        }
        // Every type other than eEquip and eGold is looked up in tc_templete, including eTc,
        // eSubTc and unknown types.
        string table = type.Equals("eEquip") ? "equip_templete" : "tc_templete";
        Mono.Data.Sqlite.SqliteDataReader sqReader = DbManager.GetInstance().SelectWhere(table, new string[] { "id" }, new string[] { "name" }, new string[] { "=" }, new string[] { name });
        // Only the first matching row is used when several rows share a name.
        if (sqReader.Read()) {
            id = sqReader.GetInt32(0);
        }
        sqReader.Close();
        return id;
    }

    /// <summary>
    /// Chooses the tc_items column that holds the resolved id; unknown types fall back to
    /// sub_tc_id, the same as eSubTc.
    /// </summary>
    protected static string GetFieldName(String type) {
        string name = "sub_tc_id";
        if (type.Equals("eSubTc")) {
            name = "sub_tc_id";
        }
        else if (type.Equals("eEquip")) {
            name = "equip_id";
        }
        else if (type.Equals("eGold")) {
            name = "gold_id";
        }
        return name;
    }
}
