/*
 * Maps monster_scene_templete, where each floor has a row of monster stats, drop table ids, and
 * ranges for level, appear weight and token coins. GetByFloor reads the row for one floor. It does
 * not return that row; it copies it into a new SceneMonsterAttribute through reflection.
 */
using System.Collections.Generic;
using System.Reflection;

[DBTableAttr("monster_scene_templete")]
public class SceneMosnterTemplete : DbObjectBase<SceneMosnterTemplete>
{
    //ID
    [DBFieldAttr("id")]
    public int id;
    //层数
    [DBFieldAttr("scene_floor")]
    public int floor;

    //Lvl值随层数变化
    //生命值
    [DBFieldAttr("hp")]
    public int hp;
    //攻击力
    [DBFieldAttr("damage")]
    public int damage;
    //防御力
    [DBFieldAttr("armor")]
    public int armor;
    //命中值
    [DBFieldAttr("hit_rate")]
    public float hitRate;
    //闪避值
    [DBFieldAttr("dodge_rate")]
    public float dodgeRate;
    //格挡值
    [DBFieldAttr("blk_rate")]
    public float blkRate;
    //暴击值
    [DBFieldAttr("critical_rate")]
    public float criticalRate;
    //魔法抗性值
    [DBFieldAttr("mg_rate")]
    public float mgRate;
    //debuff抗性
    [DBFieldAttr("resist_rate")]
    public float resistRate;

    //怪物Tcdata随层数变化
    //普通怪物
    [DBFieldAttr("tc_id")]
    public int tcId;
    //精英怪
    [DBFieldAttr("elite_tc_id")]
    public int eliteTcId;

    //权重值随层数变化
    [DBFieldAttr("lvl_min")]
    public int minLvl;
    [DBFieldAttr("lvl_max")]
    public int maxLvl;
    [DBFieldAttr("appear_min")]
    public int minAppear;
    [DBFieldAttr("appear_max")]
    public int maxAppear;

    //怪物筹码数值随层数变化
    [DBFieldAttr("min_token_coins")]
    public int minTokenCoins;
    [DBFieldAttr("max_token_coins")]
    public int maxTokenCoins;

    //筹码概率随层数变化
    //普通怪物rsid
    [DBFieldAttr("rs_id")]
    public int rsId;
    //精英怪rsid
    [DBFieldAttr("elite_rs_id")]
    public int eliteRsId;
    //boss怪rsid
    [DBFieldAttr("boss_rs_id")]
    public int bossRsId;

    static public SceneMonsterAttribute GetByFloor(int index)
    {
        var blist = new List<TripleItem>();
        // The floor is matched exactly through the scene_floor column.
        blist.Add(new TripleItem("scene_floor", "=", index.ToString()));
        var lst = get_ClassWithSelectCondition(blist);

        if (lst != null && lst.Count > 0)
        {
            // Only the first row for the floor is used.
            var btblist = lst[0];
            var sckattr = new SceneMonsterAttribute();
            //更新通用属性
            FieldInfo[] fieldk = sckattr.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
            CommonUtils.CopyFields(fieldk, null
                , sckattr, btblist);

            return sckattr;
        }

        // Null means the floor has no row.
        return null;
    }
}
