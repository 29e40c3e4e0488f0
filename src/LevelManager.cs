using UnityEngine;

/// <summary>
/// Raises the hero's level from the experience it has gained.
/// </summary>
public class LevelManager
{
    /// <summary>
    /// Raises the hero to the level its experience reaches (hero_level), at most lvlMax, one
    /// level at a time through Hero.ChangeLevel; true when it went up.
    /// </summary>
    public static bool LevelUpByExp()
    {
        Hero hero = Hero.GetInstance();
        int newLevel = Mathf.Min(HeroLevelAttribute.GetLevelByExp(hero.exp), hero.lvlMax);
        bool isUpgraded = false;
        while (hero.level < newLevel)
        {
            hero.ChangeLevel();
            isUpgraded = true;
        }
        return isUpgraded;
    }
}
