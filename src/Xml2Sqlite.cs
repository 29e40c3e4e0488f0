/*
 * Copies equip prefix and suffix rows from XML files in the Xml_work folder into SQLite tables,
 * each import on its own background thread. An entry point checks its busy flag and starts a
 * thread. The thread loads the file through XmlWork.Load, deletes the table's rows and inserts
 * every row through InsertToDB. It then renames the file with a timestamp, so a later run finds no
 * file until a new one is placed there. DoXmlWork and ParseRowNode read the same kind of data node
 * by node with XmlDocument instead of deserializing it.
 */
using System; // std io
using System.Collections.Generic; // List
using System.IO; // file io
using System.Threading; // Thread
using System.Xml; // XmlDocument, XmlNode, XmlNodeList
using System.Xml.Serialization; // Serialize

using LuaInterface; // Lua

using UnityEngine;

public class Xml2Sqlite {

	public Xml2Sqlite() {

	}

	protected static string xmlDirPath = Application.dataPath + "/Xml_work";

	/// <summary>
	/// Read by the entry point on the calling thread; set and cleared by the worker thread.
	/// </summary>
	public static bool isPrefixWorking = false;

	public static bool isSuffixWorking = false;

	/// <summary>
	/// Returns at once; the import runs on a new thread, so exceptions thrown there never reach
	/// this caller.
	/// </summary>
	public static void EquipPrefixTempleteWork() {
		if (isPrefixWorking) {
			return;
		}
		Thread t = new Thread(StartEquipPrefixTempleteWork);
		t.Start();
	}

	// 将Prefix xml数据整理到db中保存
	protected static void StartEquipPrefixTempleteWork() {
		// The flag is reset however the import ends, so a missing or unreadable file or a failed
		// insert does not leave the import locked.
		isPrefixWorking = true;
		try {
		string xmlPath = xmlDirPath + "/EquipPrefix.xml";
		if (!XmlWork.CheckExist(xmlPath)) {
			isPrefixWorking = false;
			Debug.Log("EquipPrefix file not exist");
			// Thrown before the table is cleared, so the rows already in the database are kept.
			throw new ArgumentNullException("EquipPrefix file not exist");
		}

		EquipPrefixTemplete xml = XmlWork.Load<EquipPrefixTemplete>(xmlPath);
		if (xml == null || xml.rows == null) {
			isPrefixWorking = false;
			Debug.Log("prefix list Error");
			throw new ArgumentNullException("prefix list Error");
		}

		// Rows are deleted only after the file has loaded, and the file is renamed only after
		// every insert has returned.
		CleanDBTable("equip_prefix_templete"); // 清理db原数据

		// 将整理的数据录入到db
		for (int i = 0; i < xml.rows.Count; i++) {
			InsertToDB("equip_prefix_templete", xml.rows[i]);
		}

		XmlWork.RenameFile(xmlDirPath, "EquipPrefix.xml", "EquipPrefix_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"); // 完成，改名
		} finally {
			isPrefixWorking = false;
		}
	}

	public static void EquipSuffixTempleteWork() {
		if (isSuffixWorking) {
			return;
		}
		Thread t = new Thread(StartEquipSuffixTempleteWork);
		t.Start();
	}

	// 将Suffix xml数据整理到db中保存
	public static void StartEquipSuffixTempleteWork() {
		// Same steps as the prefix import, with its own flag, file and table; being public, a
		// direct call runs on the caller's thread instead of a new one.
		isSuffixWorking = true;
		try {
		string xmlPath = xmlDirPath + "/EquipSuffix.xml";
		if (!XmlWork.CheckExist(xmlPath)) {
			isSuffixWorking = false;
			Debug.Log("EquipSuffix file not exist");
			throw new ArgumentNullException("EquipSuffix file not exist");
		}

		EquipSuffixTemplete xml = XmlWork.Load<EquipSuffixTemplete>(xmlPath);
		if (xml == null || xml.rows == null) {
			isSuffixWorking = false;
			Debug.Log("suffix list Error");
			throw new ArgumentNullException("suffix list Error");
		}

		CleanDBTable("equip_suffix_templete"); // 清理db原数据
		for (int i = 0; i < xml.rows.Count; i++) {
			InsertToDB("equip_suffix_templete", xml.rows[i]);
		}

		XmlWork.RenameFile(xmlDirPath, "EquipSuffix.xml", "EquipSuffix_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"); // 完成，改名
		} finally {
			isSuffixWorking = false;
		}
	}

	protected static void CleanDBTable(string tableName) {
		DbManager.GetInstance().DeleteAll(tableName);
	}


	/// <summary>
	/// Writes one database row for each column object from row.GetColList(). Slot 0 holds affix_id
	/// and the later slots hold each public field of the column, named by the field and read by
	/// reflection. If ColAttribute had, say, 12 fields, the arrays would get 13 slots: affix_id at
	/// 0 and the fields at 1 to 12, because j is raised before each write. A field whose value is
	/// null makes ToString throw.
	/// </summary>
	protected static void InsertToDB(string tableName, RowAttribute row) {
		if (row == null) {
			return;
		}

		int length = typeof(ColAttribute).GetFields().Length + 1; // affixId and ColAttribute
		List<ColAttribute> colS = row.GetColList();
		for (int i = 1; i <= colS.Count; i++) {
			int j = 0;
			string[] fields = new string[length];
			string[] values = new string[length];

			fields[j] = "affix_id";
			values[j] = row.affix_id.ToString();

			ColAttribute c = colS[i - 1] as ColAttribute;
			System.Reflection.FieldInfo[] members = c.GetType().GetFields();
			foreach (System.Reflection.FieldInfo prop in members) {
				if (prop == null) {
					continue;
				}
				j++;
				fields[j] = prop.Name;
				values[j] = prop.GetValue(c).ToString();
			}

			Mono.Data.Sqlite.SqliteDataReader sqReader = DbManager.GetInstance().InsertIntoSpecific(tableName, fields, values);
			if (sqReader.RecordsAffected > 0) {
				sqReader.Close();
			}
		}
	}

	/// <summary>
	/// Loads the file into an XmlDocument and hands each Row child of the EquipPrefixTemplete root
	/// to ParseRowNode for equip_prefix_templete. Unlike the threaded import, it neither clears the
	/// table nor renames the file.
	/// </summary>
	protected static void DoXmlWork(string xmlPath) {
		if (!XmlWork.CheckExist(xmlPath)) {
			Debug.Log("path error");
			return;
		}

		XmlDocument xmlDoc = new XmlDocument();
		// A null resolver keeps the document from fetching external DTDs or entities while
		// loading.
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(xmlPath);

		XmlNode rootNode = xmlDoc.SelectSingleNode("EquipPrefixTemplete");
		if (rootNode == null) {
			Debug.Log("EquipPrefixTemplete error");
			throw new ArgumentNullException("EquipPrefixTemplete Error");
		}

		XmlNodeList nodeList = rootNode.SelectNodes("Row");
		if (nodeList == null) {
			throw new ArgumentNullException("EquipPrefixTemplete read Row node list Error");
		}

		for (int i = 0; i < nodeList.Count; i++) {
			ParseRowNode("equip_prefix_templete", nodeList[i]);
		}
	}

	/// <summary>
	/// Only child elements Col1 to Col6 are read. Each one that has children becomes its own
	/// insert, paired with the row's affix_id element, which must exist because InsertToDB reads
	/// its Name.
	/// </summary>
	protected static void ParseRowNode(string tableName, XmlNode node) {
		if (node == null) {
			return;
		}

		XmlNode idNode = node.SelectSingleNode("affix_id");
		for (int i = 1; i <= 6; i++) {
			string colTagStr = "Col" + i.ToString();
			XmlNode affixNode = node.SelectSingleNode(colTagStr);
			if (affixNode != null && affixNode.ChildNodes.Count > 0) {
				InsertToDB(tableName, idNode, affixNode.ChildNodes);
			}
		}
	}

	/// <summary>
	/// Column names come from element names and values from their text; a Col2 holding name and
	/// level children gives fields affix_id, name, level.
	/// </summary>
	protected static void InsertToDB(string tableName, XmlNode id, XmlNodeList colList) {
		int length = colList.Count + 1;
		string[] fields = new string[length];
		string[] values = new string[length];
		fields[0] = id.Name;
		values[0] = id.InnerText.ToString();
		for (int i = 1; i <= colList.Count; i++) {
			fields[i] = colList[i - 1].Name;
			values[i] = colList[i - 1].InnerText.ToString();
		}

		Mono.Data.Sqlite.SqliteDataReader sqReader = DbManager.GetInstance().InsertIntoSpecific(tableName, fields, values);
		if (sqReader.RecordsAffected > 0) {
			sqReader.Close();
		}
	}
}
