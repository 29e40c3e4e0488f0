/*
 * Maps the scene_level table: for each floor and mode it holds the rates and caps for elite and
 * ranged monsters, and the chances and types of events such as formations, temples, palaces,
 * random items, furnaces, merchants, props, carnivals and key items. It also holds the conditions
 * for the three star tiers and the grid size type. GetByFloorAndMode picks one row and localizes
 * its description.
 */
using System;
using System.Collections.Generic;

[Serializable]
[DBTableAttr("scene_level")]
public class SceneAttribute : SceneBaseAttribute<SceneAttribute>{
	//精英怪模式设定
	[DBFieldAttr("elite_monster_rate")]
    public float eliteMonsterRate;
    /// <summary>
    /// This cap is paired with the elite rate above, and the max_remote_monster cap is paired with
    /// the remote rate.
    /// </summary>
    [DBFieldAttr("max_elite_monster")]
    public int maxEliteMonster;

    [DBFieldAttr("remote_monster_rate")]
    public float remoteMonsterRate;
    [DBFieldAttr("max_remote_monster")]
    public int maxRemoteMonster;
	
	//阵型任务
	[DBFieldAttr("formation_task_prob")]
    public float formationProb;
	
	//寺庙事件
	[DBFieldAttr("temple_prob")]
    public float templeProb;
	[DBFieldAttr("temp_type")]
	public int templeTypeId;

	//符卡挑战
	[DBFieldAttr("palace_prob")]
    public float palaceProb;
	[DBFieldAttr("palace_type")]
	public ScenePalaceType palaceType;

	//随机道具
	[DBFieldAttr("random_item_prob")]
    public float randomItemProb;
	[DBFieldAttr("random_item_type")]
    public SceneRandomItemType randomItemType;

	/// <summary>
	/// The copper, silver and gold tiers each store their own condition enum.
	/// </summary>
	[DBFieldAttr("star_copper_condition")]
	public SceneStarCondition starCopperCondition;
	[DBFieldAttr("star_silver_condition")]
	public SceneStarCondition starSilverCondition;
	[DBFieldAttr("star_gold_condition")]
	public SceneStarCondition starGoldCondition;

    //火炉
    [DBFieldAttr("furnace_prob")]
    public float furnaceProb;
    //商人
    [DBFieldAttr("businessman_prob")]
    public float businessmanProb;
    //道具
    [DBFieldAttr("prop_prob")]
    public float propProb;
    [DBFieldAttr("prop_type")]
    public PropType propType;
    //歌舞会
    [DBFieldAttr("carnival_prob")]
    public float carnivalProb;

    //关键道具
    [DBFieldAttr("key_prob")]
    public float keyProb;

    //模式
    [DBFieldAttr("mode")]
    public SceneMode mode;

    // 地图尺寸类型
    [DBFieldAttr("matrix_type")]
    public SceneGridsType gridsType = SceneGridsType.eDefault;

    // 通过层数和模式获取一条记录
    public static SceneAttribute GetByFloorAndMode(int index, SceneMode mode)
    {
        var blist = new List<TripleItem>();
        // floor_index is the column mapped to the floor field in SceneBaseAttribute.
        blist.Add(new TripleItem("floor_index", "=", index.ToString()));
        // The mode is matched by its enum member name as text.
        blist.Add(new TripleItem("mode", "=", mode.ToString()));
        var list = get_ClassWithSelectCondition(blist);
        if (list != null && list.Count > 0)
        {
            var attr = list[0];

            // 本地化
            if(!GameData.forceChinese)
            {
                // Only the detail is swapped, since the row carries no name field.
                attr.detail = attr.detailEn;
            }
            return attr;
        }
        return null;
    }
}
