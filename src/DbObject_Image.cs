/*
 * Maps classes to SQLite tables by reflection: DBTableAttr on a type names its table, and
 * DBFieldAttr on a public field names its column. DbObjectBase<T> turns an instance's attributed
 * fields into CoupleItem key/value lists for DbManagerEx's insert, update and delete builders. It
 * also turns reader rows back into new T objects by matching column names. Every static helper
 * calls DbManagerEx.getInstance(), so the connection string must already be set. Fields without
 * DBFieldAttr are ignored in both directions; enums travel as their names and bools as 0 or 1.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Reflection;

/// <summary>
///  数据库表结构信息
/// </summary>
public class DBTableAttr : System.Attribute
{
    public string tableName = string.Empty;
    public DBTableAttr(string name)
    {
        tableName = name;
    }
}

/// <summary>
/// 数据库字段结构信息
/// </summary>
public class DBFieldAttr : System.Attribute
{
    public string fieldName = string.Empty;
    public DBFieldAttr(string name)
    {
        fieldName = name;
    }
}


//具体的子类实现需要反射
public partial class DbObjectBase<T> : Clonable
{
    public DbObjectBase()
    {
        
    }

    /// <summary>
    /// 返回类的表名
    /// </summary>
    /// <returns></returns>
    public static string get_tableName()
    {
        // Only an attribute placed on T itself counts, since inherit is false. Without one the
        // result is null, and that null becomes the table name in later SQL.
        if (typeof(T).IsDefined(typeof(DBTableAttr), false))
        {
            System.Object[] attributes = System.Attribute.GetCustomAttributes(typeof(T), typeof(DBTableAttr), false);
            if (attributes != null && attributes.Length > 0)
            {
                return ((DBTableAttr)attributes[0]).tableName;
            }
        }
        return null;
    }

    /// <summary>
    /// 返回字段的表字段名称
    /// </summary>
    /// <param name="field"></param>
    /// <returns></returns>
    public static string get_fieldName(FieldInfo field)
    {
        // A null FieldInfo, which GetField returns for an unknown name, gives null instead of
        // throwing, so callers can skip such names.
        if (field != null && field.IsDefined(typeof(DBFieldAttr), false))
        {
            System.Object[] attributes = System.Attribute.GetCustomAttributes(field, typeof(DBFieldAttr), false);
            if (attributes != null && attributes.Length > 0)
            {
                return ((DBFieldAttr)attributes[0]).fieldName;
            }
        }
        return null;
    }

    /// <summary>
    /// 返回制定字段变量名的数据表字段名. 比如 “attackType”默认 --》 "attack_type"
    /// </summary>
    /// <param name="fieldVariableNames"></param>
    /// <returns></returns>
    public static List<string> get_fieldName(List<string> fieldVariableNames)
    {
        if (fieldVariableNames == null)
        {
            return null;
        }
        List<string> fieldNames = new List<string>();

        foreach( string varName in fieldVariableNames)
        {
            // The column name comes only from DBFieldAttr. With attackType marked
            // [DBFieldAttr("attack_type")], the input ["attackType", "nosuch"] yields
            // ["attack_type"], so the output can be shorter than the input.
            string fieldName = get_fieldName(typeof(T).GetField(varName));
            if (fieldName != null)
            {
                fieldNames.Add(fieldName);
            }
        }
        return fieldNames;
    }
 
    /// <summary>
    /// 将对象实例转换为数据库字段coupleItme结构
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="fieldValue"></param>
    /// <returns></returns>
    public static CoupleItem get_CoupleItem(object instance, FieldInfo fieldValue)
    {
        string fieldKey = get_fieldName(fieldValue);
        if (fieldKey != null)
        {
            // A null value is stored as an empty string, and a bool becomes 1 or 0, so true is
            // stored as "1".
            object valObj = fieldValue.GetValue(instance);
            if (valObj == null)
            {
                valObj = string.Empty;
            }
            //如果是bool类型，则转换为0，1；
            if (valObj.GetType() == typeof(bool))
            {
                valObj = Convert.ToInt32(valObj);
            }
            // Other values use ToString, which for an enum gives its name, the form get_fieldValue
            // parses back.
            CoupleItem item = new CoupleItem(fieldKey, valObj.ToString());
            return item;
        }
        return null;
    }

    /// <summary>
    /// 将实例的field转换为数据库字段coupleItem结构 
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="fieldVarName"></param>
    /// <returns></returns>
    public static CoupleItem get_CoupleItem(object instance, string fieldVarName)
    {
        // Resolves the field on the instance's runtime type; a name that is not a public field
        // with DBFieldAttr gives null.
        return get_CoupleItem(instance, instance.GetType().GetField(fieldVarName));
    }

    /// <summary>
    /// 获取实践类的表字段名数组
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="fields">需要排除的数据库字段名</param>
    /// <returns></returns>
    public static List<CoupleItem> get_CoupleItemArray(object instance, List<string> fields = null)
    {
        List<CoupleItem> items = new List<CoupleItem>();
        FieldInfo[] fieldInfos = instance.GetType().GetFields();
        foreach (FieldInfo info in fieldInfos)
        {
            CoupleItem item = get_CoupleItem(instance, info);
            if (item != null)
            {
                // Here fields lists column names to leave out, not to keep: passing ["id"] returns
                // every attributed field except the id column.
                if ((fields != null && fields.IndexOf(item.key) == -1) || fields == null)
                {
                    items.Add(item);
                }
            }
        }

        return items;
    }

    /// <summary>
    /// 通过查询返回数据库实体对象
    /// </summary>
    /// <param name="sql"></param>
    /// <returns></returns>
    public static List<T> get_ClassWithSelectSql(string sql)
    {
        // Runs raw SQL; an empty result gives null, not an empty list, so callers must test for
        // null.
        if (sql == null)
        {
            return null;
        }
        SqliteDataReader reader = DbManagerEx.getInstance().execute_query(sql);
        //经过测试，如果一个表根本就没有数据，则返回的rows为false
        if(reader.HasRows)
        {
            return getClassWithReader(reader);
        }
        return null;
    }

    /// <summary>
    /// 通过查询返回数据库实体对象
    /// </summary>
    /// <param name="conditions">select 条件</param>
    /// <param name="fields">字段名，默认为“*”</param>
    /// <param name="checkTableName">true 将检查表名的存在与否</param>
    /// <returns></returns>
    public static List<T> get_ClassWithSelectCondition(List<TripleItem> conditions, List<string> fields = null, bool checkTableName= false )
    {
        if (conditions == null)
        {
            return null;
        }

        // With checkTableName set, a missing table returns null instead of letting select fail on
        // an unknown table.
        if(checkTableName && ! DbManagerEx.getInstance().is_tableName_exist(get_tableName()))
        {
            return null;
        }
        List<string> param = null;
        if (fields == null)
        {
            param = new List<string>{"*"};
        }
        else
        {
            // fields holds variable names of T, which are translated to column names; null means
            // all columns through "*". conditions must be non-empty, or select throws.
            param = DbObjectBase<T>.get_fieldName(fields);
        }
        //执行一个select查询
        SqliteDataReader reader = DbManagerEx.getInstance().select(get_tableName(), param, conditions);
        if (reader.HasRows)
        {
            return getClassWithReader(reader);
        }
        return null;
    }

    /// <summary>
    /// 根据数据库中的id，返回对象列表
    /// </summary>
    /// <param name="id"></param>
    /// <param name="checkTableName"></param>
    /// <returns></returns>
    public static T getClassWithId(int id, bool checkTableName = false)
    {
        if (checkTableName && !DbManagerEx.getInstance().is_tableName_exist(get_tableName()))
        {
            return default(T);
        }

        // Id 5 is compared as the text literal '5'. Only the first row read is returned, and
        // default(T) when nothing matches.
        SqliteDataReader reader = DbManagerEx.getInstance().select(get_tableName(), new List<string>{"*"}, new List<TripleItem>{new TripleItem("id", "=", id.ToString())});
        if (reader.HasRows)
        {
            return getClassWithReader(reader)[0];
        }
        return default(T);
    }

    public static List<T> getClassArray(bool checkTableName = false)
    {
        if (checkTableName && !DbManagerEx.getInstance().is_tableName_exist(get_tableName()))
        {
            return null;
        }
        SqliteDataReader reader = DbManagerEx.getInstance().select(get_tableName());
        if (reader.HasRows)
        {
            return getClassWithReader(reader);
        }
        return null;
    }

    /// <summary>
    /// 将fields 内部的字段，转换为对应的数据库的字段结构
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="fields"></param>
    /// <returns></returns>
    protected static List<CoupleItem> get_CoupleItemArrayWithFields(object instance, List<string> fields )
    {
        List<CoupleItem> items = new List<CoupleItem>();
        foreach (string field in fields)
        {
            // Looks fields up on T rather than on the instance's runtime type, and drops names
            // that do not resolve to an attributed field.
            FieldInfo fieldInfo = typeof(T).GetField(field);
            CoupleItem item = get_CoupleItem(instance,fieldInfo);
            if (item != null)
            {
                items.Add(item);
            }
        }
        return items;
    }



    /// <summary>
    /// 保存已有的数据库实体对象
    /// </summary>
    /// <param name="instance">对象实体</param>
    /// <param name="fields">刷新所需的数据库字段 ==》 比如： replied， </param>
    /// <returns></returns>
    public static bool updateInstance( object instance, List<string> fields = null)
    {
        List < CoupleItem > couples = null;

        // Writes a new row through insert. With fields null, every attributed field except the id
        // column is written; otherwise only the named variables are. The result is true when at
        // least one row was affected.
        if(fields == null)
        {
            //先获取instance对象除id以外的字段
            couples = get_CoupleItemArray(instance,new List<string>{"id"});
        }else
        {
            couples = get_CoupleItemArrayWithFields(instance,fields);        
        }
        SqliteDataReader reader = DbManagerEx.getInstance().insert(get_tableName(),couples);
        if (reader.RecordsAffected > 0)
        {
            reader.Close();
            return true;
        }
		reader.Close();
        return false;
    }

    /// <summary>
    /// 保存当前对象
    /// </summary>
    /// <param name="fields"></param>
    /// <returns></returns>
    public bool updateInstance( List<string> fields = null)
    {
        return updateInstance(this,fields);
    }

    /// <summary>
    /// 使用自定义条件更新对象列表
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="fields"></param>
    /// <param name="conditions"></param>
    /// <returns></returns>
    public static bool updateInstance(object instance, List<CoupleItem> fields = null, List<CoupleItem> conditions = null)
    {
        // instance may be null only when both fields and conditions are given, because each
        // default is read from the instance; EquipDatabase.SetEquipState passes null this way.
        if (fields == null)
        {
            //先获取instance对象除id以外的字段
            fields = get_CoupleItemArray(instance, new List<string> { "id" });
        }

        if (conditions == null)
        {
            // The default condition is the row whose id column equals the instance's id field.
            CoupleItem item = get_CoupleItem(instance, "id");
            List<CoupleItem> temp = new List<CoupleItem>();
            temp.Add(item);
            conditions = temp;
        }

        SqliteDataReader reader = DbManagerEx.getInstance().update(get_tableName(), fields, conditions);
        if (reader.RecordsAffected > 0)
        {
            reader.Close();
            return true;
        }
		reader.Close();
        return false;
    }

    /// <summary>
    /// 使用自定义条件更新对象列表
    /// </summary>
    /// <param name="fields"></param>
    /// <param name="conditions"></param>
    /// <returns></returns>
    public bool updateInstanceMy(List<CoupleItem> fields = null, List<CoupleItem> conditions = null)
    {
        return updateInstance(this, fields, conditions);
    }

    /// <summary>
    /// 通过条件来删除对象, 比如通过对象条件来删除属性以及实体。
    /// </summary>
    /// <param name="conditions"></param>
    /// <returns></returns>
    public static bool deleteInstanceWithConditions(List<CoupleItem> conditions)
    {
        // A null list returns false without running a query; an empty one makes DbManagerEx.delete
        // throw.
        if (conditions != null)
        {
            SqliteDataReader reader = DbManagerEx.getInstance().delete(get_tableName(), conditions);
            if (reader.RecordsAffected > 0)
            {
                reader.Close();
                return true;
            }
            else
            {
                reader.Close();
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 通过主键id 来删除对象
    /// </summary>
    /// <returns></returns>
    public static bool deleteInstanceWithIndex(int id)
    {
        SqliteDataReader reader = DbManagerEx.getInstance().delete(get_tableName(), new List<CoupleItem> { new CoupleItem("id", id.ToString()) });
        if (reader.RecordsAffected > 0)
        {
            reader.Close();
            return true;
        }
        else
        {
            reader.Close();
            return false;
        }
    }

    /// <summary>
    /// 通过特定条件来删除对象
    /// </summary>
    /// <param name="conditions"></param>
    /// <returns></returns>
    public bool deleteWithConditions(List<CoupleItem> conditions = null)
    {
        if (conditions == null)
        {
            CoupleItem item = get_CoupleItem(this, "id");
            List<CoupleItem> temp = new List<CoupleItem>();
            temp.Add(item);
            conditions = temp;
        }
        return deleteInstanceWithConditions(conditions);
    }

    /// <summary>
    /// 通过主键id 来删除对象
    /// </summary>
    /// <returns></returns>
    public bool deleteWithIndex()
    {
        CoupleItem item = get_CoupleItem(this, "id");
        // Requires a public id field that carries DBFieldAttr and holds an integer, since the item
        // is read and parsed without checks.
        return deleteInstanceWithIndex(int.Parse(item.value));
    }

    /// <summary>
    /// 删除表的所有实体
    /// </summary>
    /// <returns></returns>
    public static bool clearTable()
    {
        // Emptying an already empty table affects no rows and so reports false.
        SqliteDataReader reader = DbManagerEx.getInstance().delete_all(get_tableName());
        if (reader.RecordsAffected > 0)
        {
            reader.Close();
            return true;
        }
        else
        {
            reader.Close();
            return false;
        }
    }

    /// <summary>
    /// 获取表的记录数目
    /// </summary>
    /// <returns></returns>
    public static int get_rowCount()
    {
        return DbManagerEx.getInstance().get_row_count(get_tableName());
    }

    /// <summary>
    /// 将reader的每一行转换为对象（按字段的DBFieldAttr取列），读完后关闭reader
    /// </summary>
    /// <param name="reader"></param>
    /// <returns></returns>
    protected static List<T> getClassWithReader(SqliteDataReader reader)
    {
        List<T> list = new List<T>();
        // A join can give a column name twice; the first one is used, as GetOrdinal does.
        Dictionary<string, int> columns = new Dictionary<string, int>();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            if (!columns.ContainsKey(reader.GetName(i)))
            {
                columns.Add(reader.GetName(i), i);
            }
        }

        FieldInfo[] fieldInfos = typeof(T).GetFields();
        while (reader.Read())
        {
            // T needs a public parameterless constructor for Activator.CreateInstance; a new
            // object is built for each row.
            T instance = (T)Activator.CreateInstance(typeof(T));
            foreach (FieldInfo info in fieldInfos)
            {
                string fieldName = get_fieldName(info);
                int index;
                // Fields without DBFieldAttr, columns missing from the result and NULL cells are
                // skipped, so those fields keep whatever the constructor set.
                if (fieldName == null || !columns.TryGetValue(fieldName, out index) || reader.IsDBNull(index))
                {
                    continue;
                }
                // The raw cell is converted to the field's type, so an INTEGER column read as a
                // long can fill an int field.
                info.SetValue(instance, get_fieldValue(reader.GetValue(index), info.FieldType));
            }
            list.Add(instance);
        }
        reader.Close();
        return list;
    }

    /// <summary>
    /// 数据库的值转换为字段类型：枚举按名称保存，bool保存为0，1
    /// </summary>
    protected static object get_fieldValue(object value, Type fieldType)
    {
        if (fieldType.IsEnum)
        {
            // Enum.Parse accepts the stored name, such as "eFire", and also a numeric string.
            return Enum.Parse(fieldType, value.ToString());
        }
        // Text "1" or "true" in any letter case gives true, and any other text gives false. An
        // integer cell such as 1L skips this branch, and Convert.ChangeType turns a nonzero value
        // into true.
        if (fieldType == typeof(bool) && value is string)
        {
            return value.ToString() == "1" || value.ToString().ToLower() == "true";
        }
        // InvariantCulture makes parsing of text such as "1.5" independent of the device's locale.
        return Convert.ChangeType(value, fieldType, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 按id保存对象：表中已有该id则更新，否则插入
    /// </summary>
    /// <returns></returns>
    public bool SaveOrUpdate()
    {
        // All attributed fields are passed, id included, so the insert branch of replace_into
        // keeps the id; the existence check tests that same id column.
        CoupleItem idItem = get_CoupleItem(this, "id");
        SqliteDataReader reader = DbManagerEx.getInstance().replace_into(get_tableName(), get_CoupleItemArray(this), idItem.key, idItem.value);
        // This is the RecordsAffected of whichever statement replace_into ran, insert or update.
        bool rst = reader.RecordsAffected > 0;
        reader.Close();
        return rst;
    }
 

}
