using UnityEngine;

/// <summary>
/// 怪物被攻击效果基类
/// </summary>
public class MonsterBeAttackFxBase : FxWorkBase
{

}
