using UnityEngine;

/// <summary>
/// 怪物debuff对象
/// </summary>
public class MonsterDebufferObject
{
    /// <summary>
    /// debuff类型
    /// </summary>
    public ActorDebuffState type;

    /// <summary>
    /// debuff对象
    /// </summary>
    public GameObject gameObject;
}
