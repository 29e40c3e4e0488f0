/*
 * Runs a final boss that sits between four sub-monsters and trades petrification with them. Start
 * turns star counts into bonus attributes and resets them, places the boss and frees blocked grid
 * cells. It then gathers sub-monster templates and spawns four of them one at a time. Each
 * sub-monster gets an affix unless a quest condition petrifies it permanently. OnBeDamaged couples
 * the boss with its sub-monsters, and every 25% of boss HP lost brings the resettable ones back.
 * On death the rest die and per-hero kill counters stored in PlayerPrefs choose which ending event
 * fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IronThroneBossMonster : Monster {

	public UISprite bgMask;
	
    protected int curAffixTypeIndex = 0;
    /// <summary>
    /// Sub-monster types gathered in Start; every match is kept as a template, and the spawn
    /// coroutine uses the first four entries.
    /// </summary>
    protected MonsterType[] subMonsterTypeList = new MonsterType[]{MonsterType.eSubMonster1,MonsterType.eSubMonster2,MonsterType.eSubMonster3,MonsterType.eSubMonster4};
    /// <summary>
    /// Affix for each spawn in order; the n-th spawned monster is offered entry n.
    /// </summary>
    protected MonsterAffixType[] affixTypeList = new MonsterAffixType[]{MonsterAffixType.eAtkAuraOfBoss,MonsterAffixType.eCureBoss,MonsterAffixType.eMgAuraOfBoss,MonsterAffixType.eMgAuraOfNormal};
    
    /// <summary>
    /// Local spawn positions for the four sub-monsters, matched by index with the templates.
    /// </summary>
    protected Vector3[] posList = new Vector3[]{new Vector3(-162,103,0),new Vector3(78,103,0),new Vector3(-162,-97,0),new Vector3(78,-97,0)};
    protected List<MonsterAttrClone> subMonsterList = new List<MonsterAttrClone>();
    protected List<Vector2> usedGridsList = new List<Vector2>();
    
    /// <summary>
    /// Stays true until death; it keeps InvincibleBossSelf looping.
    /// </summary>
    protected bool isClearState = true;
    /// <summary>
    /// HP fraction at the last re-petrify; the next one fires once HP falls 0.25 below it.
    /// </summary>
    protected float curHpRate = 1f;
    

    /// <summary>
    /// Removes the 2x2 block of cells whose first corner is basePos from the blocked grid list. For
    /// example, (2,2) frees (2,2), (3,2), (3,3) and (2,3).
    /// </summary>
    protected void RemoveGrids(Vector2 basePos)
	{
		var originVector2 = new List<Vector2>()
		{
			new Vector2(0,0),
			new Vector2(1,0),
			new Vector2(1,1),
			new Vector2(0,1),
		};
		
		foreach (var item in originVector2)
		{
			var d = item + basePos;
			GameData.globalBlockGrids.Remove(d);
		}
	}
	
    protected void SetWallerAndShield()
	{
		// The boss and its background mask share a fixed local position, and the cells under them
		// are freed.
		transform.localPosition = new Vector3(-42,4,0);
		bgMask.transform.localPosition = transform.localPosition;
		
		RemoveGrids(new Vector2(2,2));
		RemoveGrids(new Vector2(2,4));
		RemoveGrids(new Vector2(3,2));
		RemoveGrids(new Vector2(3,4));
	}

    protected override void Start()
    {

        // 二类副本默认属性修正
        int copperStarNums = UserStarsAttribute.GetStarNumsByMainType(GameData.userStarsList,SceneStarType.eCopper);
        // Gold stars become extra damage and each silver star adds 2 HP, so 3 silver stars give 6
        // HP. Copper stars are applied separately, then all stars are reset to zero.
        int silverStarNums = UserStarsAttribute.GetStarNumsByMainType(GameData.userStarsList,SceneStarType.eSilver);
        int goldStarNums = UserStarsAttribute.GetStarNumsByMainType(GameData.userStarsList,SceneStarType.eGold);

        BaseAttribute iniAttribute = new BaseAttribute();
        iniAttribute.extAttr.dmgExtra = goldStarNums;
        iniAttribute.hp = silverStarNums * 2;

        // The initial data is set before base.Start runs.
        SetMonsterInitData(iniAttribute, false);

        ApplyCopperStars(copperStarNums);
        UserStarsAttribute.ResetStars(0);

		CommonTooltip.Instance.ShowToast(Localization.Get("at_remove_all_your_rune_stone"),3f);
		
		base.Start();

		SetWallerAndShield();

        AffixSkillBase mofiySkill = new ExitGuardAffix();
        mofiySkill.SetOwner(this);
		
        // Collects every template found for the four types after correcting its attributes, at one
        // level below the boss.
        for (int i = 0; i < subMonsterTypeList.Length; i++)
        {
            var result = MonsterDatabase.GetMonstersByType(subMonsterTypeList[i]);
            for (int j = 0; j < result.Count; j++)
            {
                var monster = result[j];
                if (monster != null)
                {
                    monster.CorrectMonsterAttr();
                    monster.level = level - 1;
                    subMonsterList.Add(monster);
                }
            }
        }

        // The boss starts petrified.
        SetBehaviorState(ActorDebuffState.ePetrochemical, true);

        // Spawning runs over several frames, so the template list is still full when Start
        // returns.
        StartCoroutine(AddSubMonsterNextToBossMonster());

        OnBuffStateEnd();


        // Frees the 2x2 blocks at the four board corners.
        RemoveGrids(new Vector2(0,0));
        RemoveGrids(new Vector2(0,6));
        
        RemoveGrids(new Vector2(5,0));
        RemoveGrids(new Vector2(5,6));
    }


    /// <summary>
    /// 添加
    /// </summary>
    /// <returns></returns>
    IEnumerator AddSubMonsterNextToBossMonster()
    {
		// One sub-monster is spawned every 0.05 seconds, then the templates are dropped, so
		// AddChildrenMonster cannot run after this.
		for (int i = 0; i < 4; i++)
		{
			yield return new WaitForSeconds(.05f);
			AddChildrenMonster(posList[i],i);
		}

		subMonsterList.Clear();
		
		yield return 0;
    }


    public override bool OnTookDamage(Actor fromActor)
    {
		// Half the time the boss turns all-immune before the damage resolves; InvincibleBossSelf
		// lifts it when the hero is idle and hasTriggerNext is true.
		if (CommonUtils.IsHit(.5f))
		{
			SetBehaviorState(ActorBuffState.eAllImmune);
		}

        return base.OnTookDamage(fromActor);
    }


    public override bool OnBeDamaged()
    {
        if (!base.OnBeDamaged())
        {
            return false;
        }

        // Awake means the boss is not petrified.
        bool isAwake = !HasDebuffState(ActorDebuffState.ePetrochemical);
        
        foreach (Monster item in GameData.visiableMonsterList)
        {
            // For each resettable sub-monster below half HP, the sub-monster is set petrified with
            // the flagged call, the one-argument call is made on the boss, the boss counts as
            // awake and the acting counter resets.
            if (item != this && item.isPetrochemicalCanReset && item.attrHpPercent < .5f)
            {
                item.SetBehaviorState(ActorDebuffState.ePetrochemical, true);
                SetBehaviorState(ActorDebuffState.ePetrochemical);
                isAwake = true;

                MonsterBase.hasTmpActMonsterNum = 0;
            }
        }

        if (isAwake)
        {
            // While the boss is awake, every living sub-monster at half HP or more becomes immune
            // and blocks everything.
            foreach (Monster item in GameData.visiableMonsterList)
            {
                if (item != this && item.state != ActorState.eDied && item.attrHpPercent >= .5f)
                {
                    item.SetBehaviorState(ActorBuffState.eAllImmune);
                    item.SetBehaviorState(ActorBuffState.eBlockAll);
                }
            }
        }

        // Example: with curHpRate at 1.0 and HP at 0.74, the gap is 0.26. The rate becomes 0.74
        // and the next trigger waits for 0.49 or less.
        if (curHpRate - attrHpPercent >= .25f)
        {
            curHpRate = attrHpPercent;

            SetBehaviorState(ActorDebuffState.ePetrochemical, true);
            foreach (Monster item in GameData.visiableMonsterList)
            {
                // Resettable living sub-monsters lose immunity and blocking, get the one-argument
                // petrification call and have their HP reset through ResetHpAsBlood.
                if (item != this && item.state != ActorState.eDied && item.isPetrochemicalCanReset)
                {
                    item.ResetBehaviorState(ActorBuffState.eAllImmune);
                    item.ResetBehaviorState(ActorBuffState.eBlockAll);
                    item.SetBehaviorState(ActorDebuffState.ePetrochemical);
                    item.ResetHpAsBlood();
                }
            }

            MonsterBase.hasTmpActMonsterNum = 0;
        }

        return true;
    }

    protected void AddChildrenMonster(Vector3 pos, int monsterPosIndex)
    {
        int baseInnerIndex = monsterPosIndex;

        // Takes the template at the same index as the position, retypes it as a sub-monster and
        // spawns it one level below the boss.
        MonsterAttrClone monster = (MonsterAttrClone)subMonsterList[baseInnerIndex].DeepClone();
		monster.monsterLvlType = MonsterLevelType.eSubMonster;

        if (monster != null)
        {
            monster.level = level - 1;
            
            Monster realmon = MonsterFactory.GalCertainMonsterByMonsterClone(monster, pos,MonsterSizeType.eMedium);
            realmon.isBossSubMonster = true;
            
            bool hasAffix = false;
            // Types 1, 3 and 4 each depend on a quest condition; a type 2 spawn never skips its
            // affix.
            switch(realmon.monsterType)
            {

                case MonsterType.eSubMonster1:
                    hasAffix = AnalyzePetroEvent(realmon,QuestEventCondType.eHasChain);
                    break;
                case MonsterType.eSubMonster3:
                    hasAffix = AnalyzePetroEvent(realmon,QuestEventCondType.eHasEyeOfDead);
                    break;
                case MonsterType.eSubMonster4:
                    hasAffix = AnalyzePetroEvent(realmon,QuestEventCondType.eHasPawPrintOfWolf);
                    break;
            }
            // The affix cursor advances on every spawn, even when the affix is withheld, so
            // affixes stay paired with spawn order.
            if(affixTypeList.Length > 0 && curAffixTypeIndex < affixTypeList.Length)
            {
                MonsterAffixAttribute affix = MonsterAffixTemplete.GetAffixByType(affixTypeList[curAffixTypeIndex]);
                if (affix != null && !hasAffix)
                {
                    realmon.affixList.Add(affix);
                }
                curAffixTypeIndex++;
            }
        }
    }

    protected bool AnalyzePetroEvent(Monster dbMonster, QuestEventCondType eventType)
    {
		// When the quest flag is set, the monster is petrified and cannot be reset, so the
		// re-petrify loops in OnBeDamaged skip it and it gets no affix.
		if (GameData.evcList[eventType])
		{
			dbMonster.isPetrochemicalCanReset = false;
			dbMonster.SetBehaviorState(ActorDebuffState.ePetrochemical, true);
			return true;
		}
		
		return false;
    }

    public override int GetShowEnergyNumber()
    {
        return 1000 * (int)(GameData.diffcultyRate);
    }


    protected override void OnDiedState()
    {
        base.OnDiedState();
        
        // Clearing the flag ends the InvincibleBossSelf loop.
        isClearState = false;

		foreach (Monster item in GameData.visiableMonsterList)
		{
			if (item != null && item != this)
			{
				item.UpdateActorState(ActorState.eDied, false);
			}
		}

        int adventurerKilledCounts = PlayerPrefs.GetInt("AdKilledCounts",0);
        int witchKilledCounts = PlayerPrefs.GetInt("WiKilledCounts",0);
        int vampireKilledCounts = PlayerPrefs.GetInt("WaKilledCounts",0);
        // 核查是否真结局达成
        int isTrueEnd = PlayerPrefs.GetInt("IsTrueEnd",0);


        int killedCounts = 0;

        // The current hero's kill count rises by one and is saved; any count above 1 fires the
        // ending event.
        switch(Hero.GetInstance().heroType)
        {
            case HeroType.eAdventurer:
                {
                    adventurerKilledCounts += 1;
                    PlayerPrefs.SetInt("AdKilledCounts",adventurerKilledCounts);
                
                    killedCounts = adventurerKilledCounts;

                    if(adventurerKilledCounts > 1)
                        EventManager.CheckEventTriggerByType(QuestEventType.eEnd);
                    break;
                }
            case HeroType.eWitch:
                {
                    witchKilledCounts += 1;
                    PlayerPrefs.SetInt("WiKilledCounts",witchKilledCounts);
                
                    killedCounts = witchKilledCounts;

                    if(witchKilledCounts > 1)
                        EventManager.CheckEventTriggerByType(QuestEventType.eEnd);
                    break;
                }
            case HeroType.eVampire:
                {
                    vampireKilledCounts += 1;
                    PlayerPrefs.SetInt("WaKilledCounts",vampireKilledCounts);
                
                    killedCounts = vampireKilledCounts;

                    if(vampireKilledCounts > 1)
                        EventManager.CheckEventTriggerByType(QuestEventType.eEnd);
                    break;
                }
        }

        // The true ending fires, and nothing else runs, when every hero has at least one kill and
        // some hero has at most one. For example, counts 1, 1 and 1 after the third hero's first
        // kill qualify.
        if(adventurerKilledCounts <= 1 || witchKilledCounts <= 1 || vampireKilledCounts <= 1)
        {
            if(adventurerKilledCounts > 0 && witchKilledCounts > 0 && vampireKilledCounts > 0)
            { 
                EventManager.CheckEventTriggerByType(QuestEventType.eTrueEnd);
                return;
            }
        }

        // Otherwise the hero's kill flag is raised just long enough for that hero's outcome event
        // to fire on the first kill, then cleared.
        switch(Hero.GetInstance().heroType)
        {
            case HeroType.eAdventurer:
                {
                    GameData.SetEvc(QuestEventCondType.eAdventurerHasKilledBoss,true);
                    
                    if(adventurerKilledCounts == 1)
                        EventManager.CheckEventTriggerByType(QuestEventType.eOutComeOfAd);

                    GameData.SetEvc(QuestEventCondType.eAdventurerHasKilledBoss,false);
                    break;
                }
            case HeroType.eWitch:
                {
                    GameData.SetEvc(QuestEventCondType.eWitchHasKilledBoss,true);
                    if(witchKilledCounts == 1)
                        EventManager.CheckEventTriggerByType(QuestEventType.eOutcomeOfSo);

                    GameData.SetEvc(QuestEventCondType.eWitchHasKilledBoss,false);
                    break;
                }
            case HeroType.eVampire:
                {
                    GameData.SetEvc(QuestEventCondType.eVampireHasKilldBoss,true);
                    if(vampireKilledCounts == 1)
                        EventManager.CheckEventTriggerByType(QuestEventType.eOutcomeVampire);

                    GameData.SetEvc(QuestEventCondType.eVampireHasKilldBoss,false);
                    break;
                }
        }
    }

    #region invincibleBossSelf
    /// <summary>
    /// 不可死亡boss
    /// </summary>
    /// <returns></returns>
    public IEnumerator InvincibleBossSelf()
    {
        // Each frame, all-immune is lifted when the hero is idle and the next turn may fire, until
        // death clears isClearState.
        while(isClearState)
        {
			if (Hero.bIsIdelHero && MonsterBase.hasTriggerNext)
			{
				ResetBehaviorState(ActorBuffState.eAllImmune);
				yield return 0;
			}
			else
			{
				yield return 0;
			}
        }
        yield return 0;
    }
    #endregion

}
