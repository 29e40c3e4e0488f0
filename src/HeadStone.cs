/*
 * A map cell object whose left and right clicks do nothing.
 */
using DMapControl;
using UnityEngine;

public class HeadStone : GridBase
{
    public override void OnLeftClick()
    {
    }

    public override void OnRightClick()
    {
    }
}
