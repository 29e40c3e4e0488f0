/*
 * A prop skill aimed at all monsters that plays the bolt helmet effect on every living non-boss
 * monster. When the monster list is empty, it is refused with a localized tip.
 */
using System.Collections.Generic;

public class HorrorHelmetSkill : PropSkillBase
{
    public HorrorHelmetSkill() : base()
    {
        isTargetAll = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if(!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        // Only an empty list blocks use. A list holding only dead monsters or bosses passes here,
        // and DoWork then plays nothing but still returns true.
        if (GameData.GetAllMonsters().Count <= 0)
        {
            tips = Localization.Get("ppc_no_monster");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        List<Monster> list = GameData.GetAllMonsters();
        for (int i = 0; i < list.Count; i++)
        {
            Monster monster = list[i];
            if (monster != null && monster.state != ActorState.eDied &&
                monster.monsterLvlType != MonsterLevelType.eBoss)
            {
                SkillFxManager.PlayBoltHelmet(monster);
            }
        }
        return true;
    }
}
