/*
 * A grid item that, on left click, records one saved plant with its task if it has one, then
 * destroys itself.
 */
using UnityEngine;

public class Plant : GridBase
{
    public RandomTaskPlant plantTask;

    public override void OnLeftClick()
    {
        if (plantTask != null)
        {
            plantTask.SaveOnePlant();
        }
        NGUITools.Destroy(this.gameObject);
    }

    public override void OnRightClick()
    {
    }
}
