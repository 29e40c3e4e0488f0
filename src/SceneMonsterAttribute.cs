/// <summary>
/// Plain per-floor monster settings: drop tables, level and appear weight ranges, and token coins,
/// filled by SceneMosnterTemplete.GetByFloor through reflective field copying.
/// </summary>
public class SceneMonsterAttribute : BaseAttribute
{
    public int floor;

    public int damage;

    //普通怪物tcId
    public int tcId;
    //精英怪tcId
    public int eliteTcId;

    //Lvl值随层数变化
    public int minLvl;
    public int maxLvl;
    //权重值随层数变化
    public int minAppear;
    public int maxAppear;

    //怪物筹码数值随层数变化
    public int minTokenCoins;
    public int maxTokenCoins;

    //筹码概率随层数变化
    public int rsId;
    public int eliteRsId;
    public int bossRsId;
}
