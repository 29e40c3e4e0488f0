/*
 * Maps rs_templete, where each row holds integer drop bases for chips of each tier and for no
 * drop. GetById fetches a row by id through a select condition.
 */
using System.Collections.Generic;

[DBTableAttr("rs_templete")]
public class RSAttribute: DbObjectBase<RSAttribute>{
	//ID
	[DBFieldAttr("id")]
	public int id;
	//筹码概率
	[DBFieldAttr("rs_chip_drop_base")]
	public int rsChipDropBase;
	//铜筹码概率
	[DBFieldAttr("rs_copper_drop_base")]
	public int rsCopperDropBase;
	//银筹码概率
	[DBFieldAttr("rs_sliver_drop_base")]
	public int rsSliverDropBase;
	//金筹码概率
	[DBFieldAttr("rs_gold_drop_base")]
	public int rsGoldDropBase;
	//未达成概率
	[DBFieldAttr("rs_nodrop_base")]
	public int rsNodropBase;

    //通过ID获取一条记录
    public static RSAttribute GetById(int id) {
        var blist = new List<TripleItem>();
        blist.Add(new TripleItem("id", "=", id.ToString()));
        var lst = get_ClassWithSelectCondition(blist);
        if (lst != null && lst.Count > 0) {
            // The first row with this id is returned; null means no row matched.
            return lst[0];
        }

        return null;
    }
}
