/*
 * Floor-range templates from interactive_templete that choose the main trap, auxiliary and terrain
 * types with their rates, plus pools of secondary types. GetTypeListByFloor picks a row whose
 * floor range covers the given floor and fills its three pool lists from the sub-pool tables,
 * keyed by that row's id.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("interactive_templete")]
public class InteractiveAttribute : DbObjectBase<InteractiveAttribute> {
	[DBFieldAttr("id")]	public int id;
	[DBFieldAttr("min_floor")]	public int minFloor;
	[DBFieldAttr("max_floor")]	public int maxFloor;
	
	[DBFieldAttr("main_trap_type")]	public TrapType mainTrapType;
	[DBFieldAttr("main_trap_rate")]	public float mainTrapRate;
	
	[DBFieldAttr("main_auxiliary_type")]	public AuxiliaryType mainAuxiliaryType;
	[DBFieldAttr("main_auxiliary_rate")]	public float mainAuxiliaryRate;
	
	[DBFieldAttr("main_terrain_type")]	public TerrainType mainTerrainType;
	[DBFieldAttr("main_terrain_rate")]	public float mainTerrainRate;
	
	[DBFieldAttr("sub_trap_appear_nums")]	public int subTrapAppearNums;
	[DBFieldAttr("sub_auxiliary_appear_nums")]	public int subAuxiliaryAppearNums;
	[DBFieldAttr("sub_terrain_appear_nums")]	public int subTerrainAppearNums;

    /// <summary>
    /// These lists carry no DBFieldAttr, so they stay null until GetTypeListByFloor fills them.
    /// </summary>
    public List<TrapType> subTrapTypeList;
    public List<AuxiliaryType> subAuxiliaryTypeList;
    public List<TerrainType> subTerrainTypeList;
	
	
	public InteractiveAttribute() { }


    public static InteractiveAttribute GetTypeListByFloor(int index)
    {
        List<TripleItem> tripleItemList = new List<TripleItem>();
        // Both bounds are inclusive; floor 5 matches a row with minFloor 1 and maxFloor 5.
        tripleItemList.Add(new TripleItem("min_floor", "<=", index.ToString()));
        tripleItemList.Add(new TripleItem("max_floor", ">=", index.ToString()));
        List<InteractiveAttribute> templeteList = InteractiveAttribute.get_ClassWithSelectCondition(tripleItemList, null, false);
        if (templeteList != null && templeteList.Count > 0)
        {
            // When floor ranges overlap, only the first matching row is used.
            InteractiveAttribute attr = templeteList[0];
            // Each pool list can come back null if its sub-pool query returns null.
            attr.subAuxiliaryTypeList = InteractiveSubAuxiliaryAttribute.GetTypeListByMainId(attr.id);
            attr.subTrapTypeList = InteractiveSubTrapAttribute.GetTypeListByMainId(attr.id);
            attr.subTerrainTypeList = InteractiveSubTerrainAttribute.GetTypeListByMainId(attr.id);
            return attr;
        }
        return null;
    }

}
