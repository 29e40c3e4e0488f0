/*
 * Entries of interactive_sub_auxiliary_pool_templete, each tying one AuxiliaryType to a parent
 * interactive template through mainId. GetTypeListByMainId gathers the types for one parent into
 * the list that InteractiveAttribute stores.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The template for the table interactive_sub_auxiliary_pool_templete. 
/// </summary>
[Serializable]
[DBTableAttr("interactive_sub_auxiliary_pool_templete")]
public class InteractiveSubAuxiliaryAttribute : DbObjectBase<InteractiveSubAuxiliaryAttribute> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("main_id")]	public int mainId;
	[DBFieldAttr("type")]	public AuxiliaryType type;
	
	public InteractiveSubAuxiliaryAttribute() {
	
	}

    public static List<AuxiliaryType> GetTypeListByMainId(int mainId)
    {
        List<TripleItem> tripleList = new List<TripleItem>();
        tripleList.Add(new TripleItem("main_id", "=", mainId.ToString()));
        List<InteractiveSubAuxiliaryAttribute> attrList = InteractiveSubAuxiliaryAttribute.get_ClassWithSelectCondition(tripleList, null, false);
        // A null query result gives null, while a query with no rows gives an empty list, so
        // callers can see either case.
        if (attrList != null)
        {
            List<AuxiliaryType> typeList = new List<AuxiliaryType>();
            foreach (InteractiveSubAuxiliaryAttribute attr in attrList)
            {
                // Duplicate rows give duplicate types, in row order.
                typeList.Add(attr.type);
            }
            return typeList;
        }
        return null;
    }
	
}
