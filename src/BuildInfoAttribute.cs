/*
 * Build version and time kept in build_info; UpdateBuildInfo writes this object either as the
 * first row or over the highest-id row.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("build_info")]
public class BuildInfoAttribute : DbObjectBase<BuildInfoAttribute>
{
    [DBFieldAttr("id")]
    public int id;


    [DBFieldAttr("build_ver")]
    public string buildVer;


    [DBFieldAttr("build_time")]
    public string buildTime;


    [DBFieldAttr("build_time_sec")]
    public long buildTimeSec;

    public BuildInfoAttribute()
    {
    }

    public void UpdateBuildInfo()
    {
        if (get_rowCount() == 0)
        {
            updateInstance();
        }
        else
        {
            // Takes the id of the highest-id row, so updateInstanceMy writes with that row's id
            // instead of adding another row.
            BuildInfoAttribute buildInfo = GetBuildInfo();
            id = buildInfo.id;
            updateInstanceMy(null, null);
        }
    }

    public static BuildInfoAttribute GetBuildInfo()
    {
        List<BuildInfoAttribute> result = get_ClassWithSelectSql("SELECT * FROM " + get_tableName() + " ORDER BY id DESC LIMIT 1");

        // Null unless the query returns exactly one row, which covers an empty table.
        if (result != null && result.Count == 1)
        {
            return result[0];
        }
        return null;
    }
}
