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
        if (Count() == 0)
        {
            Insert(null);
        }
        else
        {
            BuildInfoAttribute buildInfo = GetBuildInfo();
            id = buildInfo.id;
            Update(null, null);
        }
    }

    public static BuildInfoAttribute GetBuildInfo()
    {
        List<BuildInfoAttribute> result = QueryBySql("SELECT * FROM " + GetTableName() + " ORDER BY id DESC LIMIT 1");

        if (result != null && result.Count == 1)
        {
            return result[0];
        }
        return null;
    }
}
