/*
 * Actor stats: BaseAttribute plus full HP and MP scaled by their rates, e.g. hp 80 with hpRate
 * 0.25 gives 100.
 */
using UnityEngine;

[System.Serializable]
public class ActorAttribute : BaseAttribute
{
    public ActorAttribute():base()
    {
    }

    public int GetFullHp()
    {
        return Mathf.CeilToInt(hp * (1 + extAttr.hpRate));
    }

    public int GetFullMp()
    {
        return Mathf.CeilToInt(magic * (1 + extAttr.mpRate));
    }
    public int damage;
    public bool isCritical;
}
