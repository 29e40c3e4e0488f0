/*
 * Serializable record of a score with its hero id and level.
 */
using UnityEngine;
using System;

[Serializable]
public class BattleScoresAttribute : Clonable
{
    public int scores;
    public int heroId;
    public int level;

    public BattleScoresAttribute()
    {
    }
}
