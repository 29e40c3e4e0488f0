/*
 * When the fly effect ends, calls RestoreMp(1f) on the Hero instance if isAddMp is set.
 */
using UnityEngine;

public class ManaFlyFx : PositionFxBase
{
    public bool isAddMp = true;
    protected override void EndWork()
    {
        base.EndWork();
        if (isAddMp)
        {
            Hero hero = Hero.GetInstance();
            hero.RestoreMp(1f);                       
        }
    }
}
