using System;
using System.Collections.Generic;

[Serializable]
public class GeniusAttribute : Clonable
{
    public int id;

    public int userGeniusId;
    public int level;

    public GeniusType type;
	public GeniusSubType subType;
	public GeniusAffixType affixType;
	public GeniusSubType preSubType;

	public float affixVal;
	public float triggerRate;

	public bool isLearned;

	public string geniusName = "genius";
	public string geniusNameEn = "genius";

	private string detail = "genius";
	private string detailEn = "genius";

	public List<UserStarsAttribute> requireStarList = new List<UserStarsAttribute>();
	public List<int> requireStarNumList = new List<int>();

    public GeniusAttribute()
    {
    }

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
    /// Fills the detail format with the value for level lvl. A rate below 1 is shown as a
    /// percentage, so with lvl 3 and rate 0.05 it shows 15%. An affixVal of at least 1 is shown as
    /// a plain product, so 3 × 2 gives 6.
    /// </summary>
    public string DetailForLevel(int lvl)
    {
        if (triggerRate < 1f)
        {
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

    /// <summary>
    /// Unlike Detail, this returns the raw English text without filling in a value for the level.
    /// </summary>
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
    /// Both minVal and maxVal are set to affixVal, so the affix has a fixed value.
    /// </summary>
    public AffixBaseAttribute GetAffixAttr()
    {
        AffixBaseAttribute affixAttr = new AffixBaseAttribute();
        affixAttr.minVal = affixAttr.maxVal = affixVal;
        affixAttr.triggerRate = triggerRate;
        return affixAttr;
    }
}

[Serializable]
public class GeniusRequireAttribute : Clonable
{
    public int id;

    public GeniusType type;
    public int level;

    public SceneStarType starType;
    public int reqVal;

    public GeniusRequireAttribute()
    {
    }
}
