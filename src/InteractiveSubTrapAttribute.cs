/*
 * Entries of interactive_sub_trap_pool_templete, each tying one TrapType to a parent interactive
 * template through mainId. GetTypeListByMainId gathers the types for one parent into the list that
 * InteractiveAttribute stores.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The template for the table interactive_sub_trap_pool_templete. 
/// </summary>
[Serializable]
[DBTableAttr("interactive_sub_trap_pool_templete")]
public class InteractiveSubTrapAttribute : DbObjectBase<InteractiveSubTrapAttribute> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("main_id")]	public int mainId;
	[DBFieldAttr("type")]	public TrapType type;
	
	public InteractiveSubTrapAttribute() {
	
	}

    public static List<TrapType> GetTypeListByMainId(int mainId)
    {
        List<TripleItem> tripleList = new List<TripleItem>();
        tripleList.Add(new TripleItem("main_id", "=", mainId.ToString()));
        List<InteractiveSubTrapAttribute> attrList = InteractiveSubTrapAttribute.get_ClassWithSelectCondition(tripleList, null, false);
        // A null query result gives null, while a query with no rows gives an empty list.
        if (attrList != null)
        {
            List<TrapType> typeList = new List<TrapType>();
            foreach (InteractiveSubTrapAttribute attr in attrList)
            {
                // Duplicate rows give duplicate types, in row order.
                typeList.Add(attr.type);
            }
            return typeList;
        }
        return null;
    }
	
}
