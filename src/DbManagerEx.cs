/*
 * Wraps one SQLite connection borrowed from DbManager as a lazily built singleton, and turns table
 * names plus key/value lists into SQL text for create, insert, update, replace, delete, select and
 * count. The connection string must be stored with set_path or set_url before the first
 * getInstance call, because the constructor passes it straight to DbManager. Each query method
 * stores its command in the shared m_cmd and returns the live reader, which the caller closes.
 * close_connection resets both the singleton and the stored string, so set_path or set_url has to
 * be called again before the next getInstance.
 */
using System;
using System.Collections.Generic;

using Mono.Data.Sqlite;
using UnityEngine;

public partial class DbManagerEx
{
	/// <summary>
	/// Connection taken from DbManager in init rather than opened here; close_connection closes it
	/// and sets it back to null.
	/// </summary>
	SqliteConnection m_db = null;
	/// <summary>
	/// Command of the most recent query; each query method overwrites it.
	/// </summary>
	SqliteCommand m_cmd = null;
	static DbManagerEx m_ins = null;
	/// <summary>
	/// Connection string that the next getInstance uses when it has to build an instance;
	/// close_connection clears it.
	/// </summary>
	static string m_url = null;

	/// <summary>
	/// Constructs Database objects
	/// </summary>
	/// <param name="connectionString">
	/// The connection string url
	/// </param>
	public DbManagerEx(string connectionString)
	{
		init(connectionString);
	}

	public static DbManagerEx getInstance()
	{
		// Built on first use from m_url; if m_url is still null, that null is what reaches
		// DbManager.SetConnectionString.
		if(m_ins == null)
		{
			m_ins = new DbManagerEx(m_url);
		}
		return m_ins;
	}

	public void init(string connectionString)
	{
		// The string reaches DbManager before its instance is read, and m_db then reuses that
		// instance's connection instead of opening a second one.
		DbManager.SetConnectionString(connectionString);
		m_db = DbManager.GetInstance().dbConnection;
	}

	/// <summary>
	/// record db run path
	/// </summary>
	/// <param name="dbPath">
	/// The connection path A <see cref="System.String"/>
	/// </param>
	public static void set_path(string dbPath)
	{
		// Builds the Mono.Data.Sqlite URI form: set_path("save.db") stores "URI=file:save.db".
		m_url = "URI=file:" + dbPath;
	}

	/// <summary>
	/// record db url
	/// </summary>
	/// <param name="url">
	/// The connection url A <see cref="System.String"/>
	/// </param>
	public static void set_url(string url)
	{
		m_url = url;
	}


	public void change_password(string password)
	{
		m_db.ChangePassword(password);
	}

	/// <summary>
	/// Closes db connection
	/// </summary>
	public void close_connection()
	{
		if (m_cmd != null) 
		{
			m_cmd.Dispose();
			m_cmd = null;
		}

		if (m_db != null) 
		{
			m_db.Close();
			m_db = null;
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		// With the singleton and the url both cleared, the next getInstance builds a fresh
		// instance from whatever set_path or set_url stores next.
		m_ins = null;

		m_url = null;

		Debug.Log("Disconnected from DbManagerEx.");
		DbManager.GetInstance().Disconnect();
	}		

	/// <summary>
	/// Allows you to run arbitrary queries
	/// </summary>
	public SqliteDataReader execute_query(string query)
	{	
		// Every string-built query comes through here: the new command replaces m_cmd, and the
		// returned reader stays open until the caller closes it.
		m_cmd = m_db.CreateCommand(); 
		m_cmd.CommandText = query;            
		return m_cmd.ExecuteReader();
	}


	public SqliteDataReader create_table(string tableName, List<CoupleItem> fields)
	{
		if(fields == null || fields.Count == 0)
		{
			throw new SqliteException("params are invalid !");
		}
		// Joins each key and value with a space and the pairs with commas: [(id, INTEGER PRIMARY
		// KEY), (name, TEXT)] on table hero gives CREATE TABLE hero (id INTEGER PRIMARY KEY,name
		// TEXT). Null or empty fields throw before any SQL is built.
		string s = string.Empty;
		for(int i = 0; i < fields.Count; ++i)
		{
			s += fields[i].key + " " + fields[i].value;
			if(i < fields.Count - 1)
			{
				s += ",";
			}
		}

		string sql = "CREATE TABLE " + tableName + " (" + s + ")";
		return execute_query(sql);
	}

	public SqliteDataReader insert(string tableName, List<CoupleItem> fields)
	{
		if(fields == null || fields.Count == 0)
		{
			throw new SqliteException(" params not valid");
		}

		string keys = string.Empty;
		string values = string.Empty;
		for(int i = 0; i < fields.Count; ++ i)
		{
			keys += fields[i].key;
			// Every value becomes a quoted literal with its single quotes doubled, so O'Neil is
			// written 'O''Neil'. Numbers go in as text such as '3' and rely on the column's type
			// affinity. Keys and the table name are not quoted.
			values += "'"+fields[i].value.Replace("'","''") + "'";
			if(i < fields.Count - 1)
			{
				keys += ",";
				values += ",";
			}
		}
				
		// Example: [(name, O'Neil), (lvl, 3)] on hero gives INSERT INTO hero(name,lvl) VALUES
		// ('O''Neil','3').
		string sql = "INSERT INTO " + tableName + "(" + keys + ") VALUES (" + values + ")";
		return execute_query(sql);
	}

	public SqliteDataReader update(string tableName, List<CoupleItem> fields, string key, string value)
	{
		List<CoupleItem> keys = new List<CoupleItem>();
		keys.Add(new CoupleItem(key,value));

		return update(tableName, fields, keys);

	}


	public SqliteDataReader update(string tableName, List<CoupleItem> fields, List<CoupleItem> keys)
	{
		// Both lists must be non-empty, so every UPDATE built here carries a WHERE clause.
		if(fields == null || fields.Count == 0 || keys == null || keys.Count == 0)
		{
			throw new SqliteException("params are invalid");
		}

		string setFields = string.Empty;
		for (int fieldIndex = 0; fieldIndex < fields.Count; ++fieldIndex)
		{
			setFields += fields [fieldIndex].key + "= '"
			+ fields [fieldIndex].value.Replace ("'", "''") + "'";
			if (fieldIndex < fields.Count - 1)
			{
				setFields += ",";
			}
		}

		string setWhere = string.Empty;
		for (int keyIndex = 0; keyIndex < keys.Count; ++keyIndex)
		{
			setWhere += keys [keyIndex].key + "= '"
			+ keys [keyIndex].value.Replace ("'", "''") + "'";
			if (keyIndex < keys.Count - 1)
			{
				setWhere += " AND ";
			}
		}

		// Fields [(lvl, 4)] and keys [(id, 7)] give UPDATE t SET lvl= '4' WHERE id= '7'; several
		// keys are joined with AND.
		string sql = "UPDATE " + tableName + " SET " + setFields + " WHERE " + setWhere;
		return execute_query (sql);
	}

	public SqliteDataReader replace_into(string tableName, List<CoupleItem> fields, string key, string value)
	{
		List<CoupleItem> keys = new List<CoupleItem>();
		keys.Add(new CoupleItem(key,value));

		return replace_into(tableName, fields, keys);
	}

	/// <summary>
	/// 如果主键存在更新否则插入
	/// insertOrUpdate ... I want to insert row X or update row X if it already exists
	/// </summary>
	/// <param name='tableName'>
	/// Table name.
	/// </param>
	/// <param name='fields'>
	/// Fields.
	/// </param>
	/// <param name='keys'>
	/// Keys.
	/// </param>
	public SqliteDataReader replace_into(string tableName, List<CoupleItem> fields, List<CoupleItem> keys)
	{
		// Each key becomes an equality test for select. A null keys list throws at keys.Count, and
		// an empty one makes select throw.
		List<TripleItem> selectCondition = new List<TripleItem>();

		for(int i = 0 ; i < keys.Count; ++ i)
		{
			TripleItem item = new TripleItem(keys[i].key,"=",keys[i].value);
			selectCondition.Add(item);
		}		

		SqliteDataReader reader = this.select(tableName,new List<string>{"*"},selectCondition);
		// Any matching row sends the call to update with the same keys. Otherwise insert writes
		// fields alone, so key columns must be among fields if a new row is to hold them.
		if(!reader.HasRows)
		{
			return insert(tableName,fields);
		}else
		{
			return update(tableName,fields,keys);
		}
	}	

	public SqliteDataReader delete(string tableName, List<CoupleItem> keys)
	{
		// Every DELETE built here has a WHERE clause; delete_all is the path for emptying a table.
		if(keys == null || keys.Count == 0)
		{
			throw new SqliteException("params are invaid!");
		}

		string strWhere = string.Empty;
		for(int i = 0; i < keys.Count; ++ i)
		{
			strWhere += keys[i].key+"='"+keys[i].value.Replace("'","''") + "'";
			if(i < keys.Count - 1)
			{
				strWhere += " AND ";
			}
		}

		string sql = "DELETE FROM " + tableName + " WHERE " + strWhere;

		return execute_query(sql);
	}

	public SqliteDataReader delete_all(string tableName)
	{
		string sql = "DELETE FROM " + tableName;
		return execute_query(sql);
	}


	public SqliteDataReader select(string tableName, List<string> fields, List<TripleItem> keys)
	{
		// Fields and conditions must both be non-empty; select(tableName) is the overload for an
		// unconditioned read.
		if(fields == null || fields.Count == 0 || keys == null || keys.Count == 0)
		{
			throw new SqliteException("params are  invalid!");
		}
		//database keywords must not be quoted

		string strFields = string.Empty;
		for(int fieldIndex= 0; fieldIndex < fields.Count; ++ fieldIndex)
		{
			strFields += fields[fieldIndex];
			if(fieldIndex < fields.Count - 1)
			{
				strFields += ",";
			}
		}

		string strWhere = string.Empty;

		for(int keyIndex = 0; keyIndex < keys.Count; ++ keyIndex)
		{
			// Each condition is key, sign and quoted value with no spaces between them: (lvl, >=,
			// 3) gives lvl>='3'.
			strWhere += keys[keyIndex].key + keys[keyIndex].sign + "'"
				+ keys[keyIndex].value.Replace("'","''") + "'";
			if(keyIndex < keys.Count - 1)
			{
				strWhere += " AND ";
			}
		}

		string sql = "SELECT " + strFields + " FROM " + tableName + " WHERE " + strWhere;
		return execute_query(sql);
	}

	public SqliteDataReader select(string tableName)
	{
		return execute_query("SELECT * FROM " + tableName);
	}

	public SqliteDataReader select_random(string tableName, int count)
	{
		// count goes into the text as a number, so count 3 yields ... ORDER BY RANDOM() LIMIT 3, a
		// new random sample on each call.
		return execute_query( string.Format("SELECT * FROM {0} ORDER BY RANDOM() LIMIT {1}",tableName,count));
	}

    public int get_row_count(string tableName)
    {
        return get_row_count(tableName, null);
    }

	public int get_row_count(string tableName, List<TripleItem> keys)
	{
		m_cmd = m_db.CreateCommand();
		string sql = "SELECT COUNT(*) FROM " + tableName;
		// Unlike the other builders, values here are bound as @p0, @p1 and so on. For example,
		// [(lvl, >, 3), (type, =, a)] gives SELECT COUNT(*) FROM t WHERE lvl>@p0 AND type=@p1.
		// Null or empty keys count the whole table.
		if(keys != null && keys.Count > 0)
		{
			for(int i = 0; i < keys.Count; ++ i)
			{
				sql += (i == 0 ? " WHERE " : " AND ") + keys[i].key + keys[i].sign + "@p" + i;
				m_cmd.Parameters.AddWithValue("@p" + i, keys[i].value);
			}
		}
		m_cmd.CommandText = sql;
		// SQLite returns COUNT(*) as a 64-bit integer; Convert.ToInt32 narrows it.
		return Convert.ToInt32(m_cmd.ExecuteScalar());
	}

	public bool is_tableName_exist(string tableName)
	{
		m_cmd = m_db.CreateCommand();
		// Looks the name up only among sqlite_master rows of type table, so a view or index with
		// that name does not count.
		m_cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @p0";
		m_cmd.Parameters.AddWithValue("@p0", tableName);
		return Convert.ToInt32(m_cmd.ExecuteScalar()) > 0;
	}

	/// <summary>
	/// SQLite commits each statement as it runs (autocommit) and no transaction is begun here, so
	/// nothing is pending.
	/// </summary>
	public void Commit()
	{
	}


}
