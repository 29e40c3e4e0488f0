/*
 * Serializable record of a hero's state: experience, hp and mp rates, soul, armor, damage buffs
 * and debuffs, and curse, etch and weaken values with their overlap counts. It also holds a
 * betrayal count and statistics, with props and learned skills kept as strings.
 */
using System;
using UnityEngine;

[Serializable]
public class HeroStashInfo
{
    public int exp;
    public float hpRate;
    public float mpRate;
    public int soulVal;
    public int curArmor;

    public string propTypeStr;
    public string propLeftCountStr;
    public string learnedSkillTypeStr;

    public int dmgAllBuff;
    public int dmgPhyBuff;
    public int dmgMagBuff;
    public int takeDmgAllDebuff;
    public int takeDmgPhyDeuff;
    public int takeDmgMagDebuff;

    public int curseVal;
    public int curseOverlapCount;
    public int etchVal;
    public int etchOverlapCount;
    public int weakenVal;
    public int weakenOverlapCount;
    public int betrayalCounts;

    public DataInfo statisticsObj;
}
