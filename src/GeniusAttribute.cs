/*
 * Defines genius templates and the star costs for learning them. Detail builds the description
 * text by filling the format string with a value scaled by level. GetAffixAttr packs the raw
 * values into an affix. GeniusRequireAttribute rows give the cost per type and level.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("genius_templete")]
public class GeniusAttribute : DbObjectBase<GeniusAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    /// <summary>
    /// Not a table column; set by code outside the table load.
    /// </summary>
    public int userGeniusId;
    [DBFieldAttr("level")]
    public int level;

    [DBFieldAttr("type")]
    public GeniusType type;
	[DBFieldAttr("sub_type")]
	public GeniusSubType subType;
	[DBFieldAttr("affix_type")]
	public GeniusAffixType affixType;
	[DBFieldAttr("pre_sub_type")]
	public GeniusSubType preSubType;

	[DBFieldAttr("affix_val")]
	public float affixVal;
	[DBFieldAttr("trigger_rate")]
	public float triggerRate;

	/// <summary>
	/// Not a table column, so it starts false on every load.
	/// </summary>
	public bool isLearned;

	[DBFieldAttr("name")]
	public string geniusName = "genius";
	[DBFieldAttr("name_en")]
	public string geniusNameEn = "genius";

	// Public for the table's reader (it reads public fields); Detail fills the format.
	[DBFieldAttr("detail")]
	public string detail = "genius";
	[DBFieldAttr("detail_en")]
	public string detailEn = "genius";

	/// <summary>
	/// Parallel lists filled outside this class; the two are presumably index-aligned, but nothing
	/// here enforces it.
	/// </summary>
	public List<UserStarsAttribute> requireStarList = new List<UserStarsAttribute>();
	public List<int> requireStarNumList = new List<int>();

    public GeniusAttribute()
    {
    }

    /// <summary>
    /// The getter returns the format filled for the current level, while the setter stores the raw
    /// format string, so reading back after a set gives different text.
    /// </summary>
    public string Detail
    {
        get 
        {
            return DetailForLevel(level);
        }
        set
        {
            detail = value;
        }
    }

    /// <summary>
    /// Branches are tried in order, and any triggerRate below 1 wins, zero included. Level 3 with
    /// triggerRate 0.05 gives 0.15, shown as "15%". With triggerRate at 1 or more and affixVal 0.1,
    /// level 2 shows "20%". With affixVal 5, level 2 shows 10.
    /// </summary>
    public string DetailForLevel(int lvl)
    {
        if (triggerRate < 1f)
        {
            // The "{0:0%}" format multiplies by 100 and rounds to a whole percent.
            return String.Format(detail, String.Format("{0:0%}", lvl * triggerRate));
        }
        else if (affixVal < 1f)
        {
            return String.Format(detail, String.Format("{0:0%}", lvl * affixVal));
        }
        else
        {
            return String.Format(detail, lvl * affixVal);
        }
    }

    public string DetailEn
    {
        get
        {
            return detailEn;
        }
        set
        {
        	detailEn = value;
        }
    }

    /// <summary>
    /// The level is not applied here; affixVal goes through unscaled as both bounds.
    /// </summary>
    public AffixBaseAttribute GetAffixAttr()
    {
        AffixBaseAttribute affixAttr = new AffixBaseAttribute();
        affixAttr.minVal = affixAttr.maxVal = affixVal;
        affixAttr.triggerRate = triggerRate;
        return affixAttr;
    }
}

/// <summary>
/// A star cost of the genius of this type and level: reqVal stars of the player's starType and
/// starSubType.
/// </summary>
[Serializable]
[DBTableAttr("genius_rs_templete")]
public class GeniusRequireAttribute : DbObjectBase<GeniusRequireAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("type")]
    public GeniusType type;
    [DBFieldAttr("level")]
    public int level;

    [DBFieldAttr("main_type")]
    public SceneStarType starType;
    [DBFieldAttr("sub_type")]
    public SceneStarSubType starSubType;
    [DBFieldAttr("require_num")]
    public int reqVal;

    public GeniusRequireAttribute()
    {
    }
}
