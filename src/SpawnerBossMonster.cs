using UnityEngine;

/// <summary>
/// A boss that MonsterFactory adds as a plain Monster.
/// </summary>
public class SpawnerBossMonster : Monster
{
}
