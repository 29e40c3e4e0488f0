/*
 * Floor hints stored in hint_templete, each with a shown flag that is written back to the
 * database. GetByLevel returns the first hint for a floor that has not been shown yet, with its
 * detail localized. The update methods set isShowed in memory and write it to the is_showed
 * column, and ResetAllState clears the flag on every row so the hints can appear again.
 */
using System;
using System.Collections.Generic;

[DBTableAttr("hint_templete")]
public class HintAttribute : DbObjectBase<HintAttribute> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("floor_index")]	public int floorIndex;
	[DBFieldAttr("detail")]	public string detail;
	[DBFieldAttr("detail_en")] public string detailEn;
	[DBFieldAttr("is_showed")]	public bool isShowed;
	[DBFieldAttr("is_entry_show")]	public bool isEntryShow;
	
	public HintAttribute () {}

	public static HintAttribute GetByLevel(int level) {
		
		List<TripleItem> condition= new List<TripleItem>();
		condition.Add(new TripleItem("floor_index", "=", level.ToString()));
        // Only hints whose is_showed column is 0 qualify, so once a hint is written as shown it is
        // no longer returned.
        condition.Add(new TripleItem("is_showed", "=", "0"));
        List<HintAttribute> templateList = HintAttribute.get_ClassWithSelectCondition(condition, null, false);
		if (templateList != null && templateList.Count > 0){
            if (!GameData.forceChinese)
                templateList[0].detail = templateList[0].detailEn;
			return templateList[0];
        }
        return null;
	}

    public bool UpdateShowState(bool state)
    {
        this.isShowed = state;
        List<CoupleItem> colConList = new List<CoupleItem>();
        // Convert.ToInt32 turns true into 1 and false into 0, the form stored in is_showed.
        colConList.Add(new CoupleItem("is_showed", Convert.ToInt32(this.isShowed).ToString()));
        return this.updateInstanceMy(colConList, null);
    }

    public bool UpdateShowStateByIndex(bool state)
    {
        this.isShowed = state;
        List<CoupleItem> colConList = new List<CoupleItem>();
        colConList.Add(new CoupleItem("is_showed", Convert.ToInt32(this.isShowed).ToString()));
        List<CoupleItem> conList = new List<CoupleItem>();
        // Unlike UpdateShowState, this passes floor_index equal to this hint's floor as the update
        // condition instead of null.
        conList.Add(new CoupleItem("floor_index", this.floorIndex.ToString()));
        return this.updateInstanceMy(colConList, conList);
    }
	

    public static void ResetAllState()
    {
        List<HintAttribute> hintList = HintAttribute.getClassArray(false);
        if (hintList != null)
        {
            for (int i = 0; i < hintList.Count; ++i)
            {
                // Each hint is written with its own update call, one per row.
                hintList[i].UpdateShowState(false);
            }
        }
    }
}
