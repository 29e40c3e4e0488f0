/*
 * Entries of interactive_sub_terrain_pool_templete, each tying one TerrainType to a parent
 * interactive template through mainId. GetTypeListByMainId gathers the types for one parent into
 * the list that InteractiveAttribute stores.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The template for the table interactive_sub_terrain_pool_templete. 
/// </summary>
[Serializable]
[DBTableAttr("interactive_sub_terrain_pool_templete")]
public class InteractiveSubTerrainAttribute : DbObjectBase<InteractiveSubTerrainAttribute> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("main_id")]	public int mainId;
	[DBFieldAttr("type")]	public TerrainType type;
	
	public InteractiveSubTerrainAttribute() {
	
	}

    public static List<TerrainType> GetTypeListByMainId(int mainId)
    {
        List<TripleItem> tripleList = new List<TripleItem>();
        tripleList.Add(new TripleItem("main_id", "=", mainId.ToString()));
        List<InteractiveSubTerrainAttribute> attrList = InteractiveSubTerrainAttribute.get_ClassWithSelectCondition(tripleList, null, false);
        // A null query result gives null, while a query with no rows gives an empty list.
        if (attrList != null)
        {
            List<TerrainType> typeList = new List<TerrainType>();
            foreach (InteractiveSubTerrainAttribute attr in attrList)
            {
                // Duplicate rows give duplicate types, in row order.
                typeList.Add(attr.type);
            }
            return typeList;
        }
        return null;
    }
	
}
