/*
 * Lowers dmgExtra on every monster by the generated grid count plus one and marks each monster
 * with the attack-down debuff. hurtExtraPlus records the amount already applied, so each
 * recalculation applies only the difference. Newly seen monsters are first brought up to the
 * current amount, and EndWork adds the full amount back and clears the debuff. Init plays a sound
 * and then runs DoWork once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 1.7
/// </summary>
public class HeroBleedingPlusSkill : SkillBase
{
    /// <summary>
    /// Penalty currently applied to each tracked monster, kept positive; each monster's dmgExtra
    /// holds its negative.
    /// </summary>
    protected int hurtExtraPlus = 0;
    protected int deltaBlockCount;
    /// <summary>
    /// Monsters that have already been given the existing penalty, so each one is caught up only
    /// once.
    /// </summary>
    protected List<Monster> monsterList = new List<Monster>();
    
    public HeroBleedingPlusSkill()
    {
        this.isTargetSelf = true;
        this.isWorkOnce = true;
        this.isWorkInSightOnly = true;
    }

    protected override bool Init()
    {
		// The sound plays before base.Init, so it plays even when Init fails.
		Singleton2Mono<AudioManager>.GetInstance().PlayHuh();
        if (base.Init() == false)
        {
            return false;   
        }
        this.DoWork();
        return true;
    }

    public override bool DoWork()
    {
        if (base.DoWork() == false)
        {
            return false;
        }
        if(this.isHaveUsed == false)
        {
            this.isHaveUsed = true;
        }
        this.CalculateWork();
		BuffManagerBase.GetInstance().setBuff(ActorBuffState.eBleedingPlus,1);
        return true;
    }

    protected void CalculateWork()
    {
        this.deltaBlockCount = GridWork.GetGeneratedGridAmounts();
        // Example: 3 generated grids give a target of 4. On the first run hurtExtraPlus is 0, so
        // deltaPlus is 0 - 4 = -4.
        int hurtExtraZero = this.deltaBlockCount + 1;
        int deltaPlus = 0;
        for(int i = 0;i < GameData.monsterList.Count;i++)
        {
            var monster = (Monster)GameData.monsterList[i];
            if(monster != null)
            {
                // A monster not tracked yet first receives the existing penalty, for example -4,
                // so the shared delta below leaves it level with the others.
                if(this.monsterList.IndexOf(monster) == -1)
                {
                    this.SetEffectEx(monster, -1 * this.hurtExtraPlus);
                    this.monsterList.Add(monster);
                }
                // This is the same value for every monster. It stays 0 when no non-null monster
                // exists, and SetEffect then changes nothing.
                deltaPlus = this.hurtExtraPlus - hurtExtraZero;
            }
        }
        this.SetEffect(deltaPlus);
        // If the grid count later rises to 5, the next delta is 4 - 6 = -2, bringing each monster
        // to -6.
        this.hurtExtraPlus = hurtExtraZero;
    }

    public override void EndWork()
    {
        if(this.isHaveUsed == true)
        {
            this.CalculateWork();
            // Adds back the whole stored penalty, for example +6 after -6, which returns dmgExtra
            // to its starting value.
            this.SetEffect(this.hurtExtraPlus);
            this.hurtExtraPlus = 0;
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eBleedingPlus,0);
        }
    }

    protected void SetEffect(int deltaPlus)
    {
        for (int i = 0; i < GameData.monsterList.Count; i++)
        {
            Monster monster = (Monster)GameData.monsterList[i];
            if (monster != null)
            {
                var deltaAttr = new BaseAttribute();                
                deltaAttr.extAttr.dmgExtra = deltaPlus;
                
                monster.AddAttribute(deltaAttr, true);                
                
                // The debuff is removed only when the delta equals the stored bonus, as in the
                // EndWork call.
                if(deltaPlus == this.hurtExtraPlus)
                {
                    monster.ResetBehaviorState(ActorDebuffState.eAtkDown);
                }
                else
                {
                    monster.SetBehaviorState(ActorDebuffState.eAtkDown, true);
                }
            }
        }
    }

    protected void SetEffectEx(Monster monster, int deltaPlus)
    {
        BaseAttribute deltaAttr = new BaseAttribute();
        
        deltaAttr.extAttr.dmgExtra = deltaPlus;

        monster.AddAttribute(deltaAttr, true);           
        monster.SetBehaviorState(ActorDebuffState.eAtkDown, true);
    }
}
