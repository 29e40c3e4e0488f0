/*
 * A prop skill aimed at all monsters. It plays the ice screen effect, then waits half a second on
 * a coroutine run by the hero and configures a shared HeroFrostSkill on each living monster.
 * CheckIsTrigger refuses use when there are no monsters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IceCrystalSkill : PropSkillBase
{
    public IceCrystalSkill() : base()
    {
        isTargetActive = false;
        isTargetAll = true;
    }
    protected static HeroFrostSkill root = new HeroFrostSkill();

    public override bool CheckIsTrigger(ref string tips)
    {
        if(!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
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
        SkillFxManager.PlayIceScreen();

        Hero hero = Hero.GetInstance();
        // StartCoroutine needs a MonoBehaviour host, so the hero runs the coroutine. DoWork
        // therefore returns true before any monster is frozen.
        hero.StartCoroutine(YiedMethod());
        
        return true;
    }

    IEnumerator YiedMethod()
    {
        yield return new WaitForSeconds(0.5f);
        // The list is read after the delay, so monsters that die during that half second are
        // skipped by the state check.
        List<Monster> list = GameData.GetAllMonsters();
        for (int i = 0; i < list.Count; i++)
        {
            Monster monster = list[i];
            if (monster != null && monster.state != ActorState.eDied && monster != null && monster.state != ActorState.eDied)
            {
                SkillBaseAttribute attr = new SkillBaseAttribute();
                attr.mpCost = 0;
                attr.round = (int)this.attr.effectVal;
                // The same static root is reconfigured for each monster in turn, so its
                // attributes, caster and target are overwritten on every pass.
                root.isSummoner = true;
                root.isNeedUpdatedisplay = false;
                root.SetSkillAttr(attr);
                root.SetCoder(Hero.GetInstance());
                root.SetTarget(monster);
            }
        }
    }
}
