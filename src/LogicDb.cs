/*
 * Wraps one SQLite connection in a lazily created singleton. Builder methods put table and column
 * names into SQL text and pass every value as a positional parameter @p0, @p1 and so on through
 * ExecuteQuery. Each builder returns the open SqliteDataReader, and the caller reads
 * RecordsAffected or rows and then closes it. Disconnect clears the singleton and the connection
 * string, so the next GetInstance reconnects to the default file unless SetDbFilePath or
 * SetConnectionString is called first. TripleItem and CoupleItem are plain string holders.
 */
using System;
using Mono.Data.Sqlite;
using UnityEngine;
using System.Collections.Generic;

public partial class DbManager
{
	public SqliteConnection dbConnection;
	/// <summary>
	/// Overwritten by every ExecuteQuery, so it holds only the latest command.
	/// </summary>
	public SqliteCommand dbCommand;
	private static DbManager instance;

	public DbManager (string dbPath)
	{
		this.Connect (dbPath);
	}
	/// <summary>
	/// Null until the first GetInstance, a Set call, or after Disconnect. GetInstance fills in the
	/// persistent-data default only while it is null, so a Set call takes effect only before the
	/// instance is created.
	/// </summary>
	private static string connectionString;
	public static DbManager GetInstance ()
	{
		if (connectionString == null) {
			connectionString = "URI=file:" + Application.persistentDataPath + "/ff.db";

			Debug.Log ("dataPath => " + Application.dataPath);
			Debug.Log ("dataPath => " + Application.persistentDataPath);
		}

		if (instance == null) {
			instance = new DbManager (connectionString);
		}
		return instance;
	}

	//connect db
	public void Connect (string dbPath)
	{
		Debug.Log ("db path :" + dbPath);

		try {
			// Disconnect also nulls the static instance and connectionString, not just this
			// connection.
			if (dbConnection != null) {
				Disconnect ();
			}

			dbConnection = new SqliteConnection (dbPath);
			// The password is set before Open, and the open connection is then used by every
			// query. Errors are logged rather than thrown, so dbConnection may be left unopened.
			dbConnection.SetPassword(Localization.Get ("db_pwd"));
			dbConnection.Open ();
			Debug.Log ("Connected to db");
		} catch (Exception e) {
			string message = e.ToString ();
			Debug.Log (message);
		}
	}

	//connect db
	public static void SetDbFilePath (string dbPath)
	{
		// Adds the "URI=file:" prefix; SetConnectionString takes a complete connection string
		// instead.
		connectionString = "URI=file:" + dbPath;
	}

	//connect db
	public static void SetConnectionString (string dbPath)
	{
		connectionString = dbPath;
	}

	public void ChangePassword (string newPassword)
	{
		dbConnection.ChangePassword (newPassword);
	}

	public void Disconnect ()
	{
		if (dbCommand != null) {
			dbCommand.Dispose ();
			dbCommand = null;
		}
		if (dbConnection != null) {
			dbConnection.Close ();
			dbConnection = null;
		}
		instance = null;
		connectionString = null;
		
		// Pooled connections are cleared, and the GC calls below release the file handle.
		SqliteConnection.ClearAllPools ();
		
		//we want to release db file handle
		GC.Collect ();
		GC.WaitForPendingFinalizers ();
		Debug.Log ("Disconnected from DbManager.");
	}

	public SqliteDataReader ExecuteQuery (string query, params string[] values)
	{
		dbCommand = dbConnection.CreateCommand ();
		dbCommand.CommandText = query;
		if (values != null) {
			for (int i = 0; i < values.Length; i++) {
				dbCommand.Parameters.AddWithValue ("@p" + i, values [i]);
			}
		}
		return dbCommand.ExecuteReader ();
	}

	public SqliteDataReader CreateTable (string tableName, string[] cols, string[] colsType)
	{
		// The column and type arrays must both be given and must be the same length; each pair
		// becomes "name type" in the column list.
		if (!IsAllNotNull (new object[]{ cols, colsType }) || cols.Length != colsType.Length) {
			throw new SqliteException ("columns.Length != colType.Length");
		}

		string query = "CREATE TABLE " + tableName + " (" + cols [0] + " " + colsType [0];
		for (int i = 1; i < cols.Length; i++) {
			query = query + ", " + cols [i] + " " + colsType [i];
		}
		query = query + ")";

		return ExecuteQuery (query);
	}

	public SqliteDataReader InsertInto (string tableName, string[] values)
	{
		if (values == null || values.Length == 0) {
			throw new SqliteException (" params not valid");
		}

		// Values are bound as parameters @p0, @p1 and so on, in order.
		string query = "INSERT INTO " + tableName + " VALUES (@p0";
		for (int i = 1; i < values.Length; i++) {
			query = query + ", @p" + i;
		}
		query = query + ")";

		return ExecuteQuery (query, values);
	}

	public SqliteDataReader InsertIntoSpecific (string tableName, string[] cols, string[] values)
	{
		// Columns and values pair up by index; the value at index i binds to @pi.
		if (!IsAllNotNull (new object[]{ cols, values }) || cols.Length != values.Length) {
			throw new SqliteException (" params not valid");
		}

		string query = "INSERT INTO " + tableName + "(" + cols [0];
		for (int i = 1; i < cols.Length; i++) {
			query = query + ", " + cols [i];
		}
		query = query + ") VALUES (@p0";

		for (int j = 1; j < values.Length; j++) {
			query = query + ", @p" + j;
		}
		query = query + ")";
		return ExecuteQuery (query, values);
	}

	public SqliteDataReader UpdateInto (string tableName, string[] updatedCols, string[] colsvalues, string whereCol, string wherevalue)
	{
		return UpdateIntoMultiple (tableName, updatedCols, colsvalues, new string[]{ whereCol }, new string[]{ wherevalue });
	}

	public SqliteDataReader UpdateIntoMultiple (string tableName, string[] updatedCols, string[] colsvalues, string[] whereColArray, string[] wherevalueArray)
	{
		if (!IsAllNotNull (new object[]{ updatedCols, colsvalues, whereColArray, wherevalueArray })
		    || updatedCols.Length != colsvalues.Length || whereColArray.Length != wherevalueArray.Length) {
			throw new SqliteException (" params not valid");
		}

		List<string> parameters = new List<string> ();
		// Parameters are numbered across SET and then WHERE. For example, two updated columns and
		// one where column give "SET a = @p0, b = @p1 WHERE c = @p2".
		string query = "UPDATE " + tableName + " SET " + updatedCols [0] + " = @p" + parameters.Count;
		parameters.Add (colsvalues [0]);
		for (int i = 1; i < colsvalues.Length; i++) {
			query = query + ", " + updatedCols [i] + " = @p" + parameters.Count;
			parameters.Add (colsvalues [i]);
		}
		
		query = query + " WHERE " + whereColArray [0] + " = @p" + parameters.Count + " ";
		parameters.Add (wherevalueArray [0]);
		for (int i = 1; i < whereColArray.Length; i++) {
			query = query + "AND " + whereColArray [i] + " = @p" + parameters.Count + " ";
			parameters.Add (wherevalueArray [i]);
		}

		return ExecuteQuery (query, parameters.ToArray ());
	}


	public SqliteDataReader InsertOrUpdate (string tableName, string[] cols, string[] values, string targetCol, string targetValue)
	{
		return InsertOrUpdateMultiple (tableName, cols, values, new string[]{ targetCol }, new string[]{ targetValue });
	}

	public SqliteDataReader InsertOrUpdateMultiple (string tableName, string[] cols, string[] values, string[] targetCols, string[] targetValues)
	{
		// Every target column is compared with "="; if no row matches, a new row is inserted,
		// otherwise every matching row is updated.
		string[] operation = new string[targetCols.Length];
		for (int i =0; i < operation.Length; i++) {
			operation [i] = "=";
		}
		SqliteDataReader sdr = SelectWhere (tableName, new string[]{ "*" }, targetCols, operation, targetValues);

		if (!sdr.HasRows) {
			return InsertIntoSpecific (tableName, cols, values);
		} else {
			return UpdateIntoMultiple (tableName, cols, values, targetCols, targetValues);
		}
	}
	
	public SqliteDataReader Delete (string tableName, string[] cols, string[] colsvalues)
	{
		string query = "DELETE FROM " + tableName;
		string[] parameters = null;
		// Conditions are joined with OR, unlike SelectWhere's AND. With either array null, no
		// WHERE is added and the whole table is deleted.
		if (IsAllNotNull (new object[]{ cols, colsvalues })) {
			if (cols.Length == 0 || cols.Length != colsvalues.Length) {
				throw new SqliteException ("col.Length != colsvalues.Length");
			}
			query = query + " WHERE " + cols [0] +
				" = @p0";
			for (int i = 1; i < colsvalues.Length; i++) {
				query = query + " or " +  cols [i] +
					" = @p" + i;
			}
			parameters = colsvalues;
		}
		return ExecuteQuery (query, parameters);
	}

	public SqliteDataReader DeleteAll (string tableName)
	{
		return ExecuteQuery ("DELETE FROM " + tableName);		
	}

	/**
	 * Flexible Query
	 * 
	 * cols.Length == operation.Length == values.Length
	 * operation: =, !=, >, >, >=, <=
	 */
	public SqliteDataReader SelectWhere(string tableName, string[] items, string [] cols, string[] operation, string[] values)
	{
		if (items == null || items.Length == 0) {
			throw new SqliteException ("items is not valid");
		}
		string query = "SELECT " + items [0];
		for (int i = 1; i < items.Length; i++) {
			query = query + ", " + items [i];
		}
		
		query = query + " FROM " + tableName; 
		
		string[] parameters = null;
		// A WHERE clause is added only when all three arrays are given. Each operator goes
		// straight between column and parameter; for example, {"key"}, {"="}, {"x"} gives "WHERE
		// key=@p0".
		if (IsAllNotNull (new object[]{ cols, operation, values }) ) {
			if (cols.Length == 0 || cols.Length != operation.Length || operation.Length != values.Length) {
				throw new SqliteException ("col.Length != operation.Length != values.Length");
			}
			query = query + " WHERE "  + cols [0] + operation [0] +
				"@p0 ";
			for (int i = 1; i < cols.Length; i++) {
				query = query + " AND " + cols [i] + operation [i] +
					"@p" + i + " ";
			}
			parameters = values;
		}
		return ExecuteQuery (query, parameters);
	}
	
	public SqliteDataReader SelectAll (string tableName)
	{
		return ExecuteQuery ("SELECT * FROM " + tableName);		
	}

	public SqliteDataReader SelectRandom (string tableName, int num)
	{
		// num is written into the SQL text rather than bound as a parameter.
		return ExecuteQuery (string.Format ("SELECT * FROM {0} ORDER BY RANDOM() LIMIT {1}", tableName, num));
	}

	public int GetRowCount (string tableName)
	{
		return this.GetRowCountWhere (tableName, null, null, null);
	}

	// Row count; cols, operation and values filter as in SelectWhere, all rows when they are null.
	public int GetRowCountWhere (string tableName, string[] cols, string[] operation, string[] values)
	{
		// COUNT(*) always returns one row, so the fallback to 0 applies only if Read fails.
		SqliteDataReader sdr = SelectWhere (tableName, new string[]{ "COUNT(*)" }, cols, operation, values);
		int count = sdr.Read () ? Convert.ToInt32 (sdr.GetValue (0)) : 0;
		sdr.Close ();
		return count;
	}

	// Drops the local account table (JalravikUserAttribute).
	public void DropTableUser ()
	{
		ExecuteQuery ("DROP TABLE " + DbObjectBase<JalravikUserAttribute>.get_tableName ()).Close ();
	}

	protected static bool IsAnyNotNull (params object[] obj)
	{
		bool rst = false;
		if (obj != null || obj.Length > 0) {
			for(int i = 0 ; i < obj.Length; i++){
				if(obj[i] != null){
					rst = true;
					break;
				}
			}
		}
		
		return rst;
	}

	/// <summary>
	/// The builders use this to require that every array argument was passed.
	/// </summary>
	protected static bool IsAllNotNull (params object[] obj)
	{
		bool rst = false;
		if (obj != null || obj.Length > 0) {
			rst = true;
			for(int i = 0 ; i < obj.Length; i++){
				if(obj[i] == null){
					rst = false;
					break;
				}
			}
		}		
		return rst;
	}
}
//three element condition
public class TripleItem{
	
	public String key;
	public String sign;
	public String value;
	
	/// <summary>
	/// Stores the three strings as given; nothing checks sign.
	/// </summary>
	public TripleItem(string key, string sign, string value){
		this.key = key;
		this.sign = sign;
		this.value = value;
	}
}
//key value
public class CoupleItem{
	public String key;
	public String value;
	public CoupleItem(string key, string value){
		this.key = key;
		this.value = value;
	}
}
