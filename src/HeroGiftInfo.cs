/*
 * Serializable record pairing a hero type with hp, mp and two equipment attributes.
 */
using System;
using UnityEngine;

[Serializable]
public class HeroGiftInfo
{
    public HeroType type;
    public int hp;
    public int mp;
    public EquipAttribute equip1;
    public EquipAttribute equip2;
}
