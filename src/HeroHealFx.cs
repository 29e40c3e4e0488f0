/*
 * Heals the hero with its display effect as the effect begins, when a Hero instance exists. It
 * destroys itself once its particles finish.
 */
using UnityEngine;

public class HeroHealFx : FxWorkBase 
{   
    protected override void BeginWork()
    {
        base.BeginWork();
        Hero hero = Hero.GetInstance();
        if (hero)
        {
            hero.AddHeroHpWithFx();
        }
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
    }
}
