/*
 * When its particles finish, the effect destroys itself and calls RestoreHp(1.0f) on the hero, if
 * one exists.
 */
using UnityEngine;

public class LightPunishFx : FxWorkBase 
{
    protected override void BeginWork()
    {
        base.BeginWork();
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
        Hero hero = Hero.GetInstance();
        if (hero)
        {
            hero.RestoreHp(1.0f);
        }
    }
}
