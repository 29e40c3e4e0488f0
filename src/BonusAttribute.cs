/*
 * Plain holder pairing a bonus amount with its BonusType.
 */
using UnityEngine;

public class BonusAttribute
{
    public int val;
    public BonusType type;
}
