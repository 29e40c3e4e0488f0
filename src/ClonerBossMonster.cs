/*
 * Runs a boss fight in which the boss and its sub-monster copies share static state: the corner
 * grid positions, a round-robin cursor naming the monster that acts next, and the HP threshold for
 * the next split. Start clears that state only for the main boss and fills the corner list. It
 * snaps the main boss to a corner and starts a coroutine that keeps lifting all-immune. Each step
 * end hands the turn to the next eligible monster via CreateExitIndex and bans attack on the rest.
 * Falling HP then triggers SplitSelf or, at a quarter or less, LastSplitSelf. The main boss's
 * death kills every other visible monster.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ClonerBossMonster : Monster
{
	protected bool isValid = true;

    /// <summary>
    /// HP fraction below which the main boss splits; shared by all instances and lowered by 0.25
    /// each time a split starts.
    /// </summary>
    protected static float clonerBossHpRate = 0.75f;
    /// <summary>
    /// Grid positions of the four corners. They are filled by the first Start after a reset and
    /// used by OnStepEnd to choose which monsters survive.
    /// </summary>
    protected static List<Vector2> matrixPosList = new List<Vector2>();
    protected static bool isExitState = false;
    /// <summary>
    /// Round-robin cursor into MonsterBase.MonsterBaseList; CreateExitIndex starts its search here.
    /// </summary>
    protected static int curMonsterIndex = 0;
    protected static MonsterBase lastMonster = null;
    protected static int createExitNode = 0;

	private static List<Vector3> exitPosList = new List<Vector3>();
	
	/// <summary>
	/// 重置状态
	/// </summary>
    public static void ResetSelfAndSubClonersState()
    {
        // Puts the shared statics back to their starting values; createExitNode is not touched
        // here.
        clonerBossHpRate = 0.75f;
        matrixPosList.Clear();
        isExitState = false;
        curMonsterIndex = 0;
        lastMonster = null;
		exitPosList.Clear();
    }

    /// <summary>
    /// Shifts a monster half a grid cell from its cell centre, with the sign of each axis chosen by
    /// which corner its MatrixPos names. Any other position gets the same shift as the (rows-1,
    /// columns-1) corner.
    /// </summary>
    protected void CorrectToGate(Monster clonerBossMonster)
    {
        Vector2 matrixPos = clonerBossMonster.MatrixPos;
		if (matrixPos.Equals(new Vector2(0, 0)))
		{
			clonerBossMonster.transform.localPosition =GridBase.MatrixFit((int)matrixPos.x,(int)matrixPos.y, -1f) 
				+ new Vector3(GameMacro.gridWidth * .5f, -GameMacro.gridHeight * .5f,0);
		}
		else if (matrixPos.Equals(new Vector2(0,GameMacro.columns - 1)))
		{
			clonerBossMonster.transform.localPosition =GridBase.MatrixFit((int)matrixPos.x,(int)matrixPos.y, -1f) 
				- new Vector3(GameMacro.gridWidth * .5f,GameMacro.gridHeight * .5f,0);
		}
		else if (matrixPos.Equals(new Vector2(GameMacro.rows - 1,GameMacro.columns - 1)))
		{
			clonerBossMonster.transform.localPosition =GridBase.MatrixFit((int)matrixPos.x,(int)matrixPos.y, -1f) 
				- new Vector3(GameMacro.gridWidth * .5f, -GameMacro.gridHeight * .5f,0);
		}
		else if (matrixPos.Equals(new Vector2(GameMacro.rows - 1,0)))
		{
			clonerBossMonster.transform.localPosition =GridBase.MatrixFit((int)matrixPos.x,(int)matrixPos.y, -1f) 
				+ new Vector3(GameMacro.gridWidth * .5f,GameMacro.gridHeight * .5f,0);
		}
		else
		{
			clonerBossMonster.transform.localPosition =GridBase.MatrixFit((int)matrixPos.x,(int)matrixPos.y, -1f) 
				- new Vector3(GameMacro.gridWidth * .5f, -GameMacro.gridHeight * .5f,0);
		}
    }


    protected override void Start()
    {
		// 不是子树的时候，初始化clonerBoss变量
		if (isBossSubMonster == false)
		{
			// Only the main boss clears shared state, so copies started later keep the current
			// threshold, cursor and corner list.
			ResetSelfAndSubClonersState();		
		}

		GameMacro.g_faceExitSpeedFactor = 0f;
		base.Start();

		// 初始化出口位置
        if (matrixPosList.Count == 0)
        {
            // Built only when empty, so copies reuse the list created by the main boss.
            matrixPosList.Add(new Vector2(0, 0));

			matrixPosList.Add(new Vector2(0,GameMacro.columns - 1));
			matrixPosList.Add(new Vector2(GameMacro.rows - 1,GameMacro.columns - 1));
			matrixPosList.Add(new Vector2(GameMacro.rows - 1,0));
        }

        if (isBossSubMonster == false)
        {
            // Only the main boss gets the exit-guard affix and is snapped to a corner; a copy
            // instead takes its armor from createExitNode.
            AffixSkillBase mofiySkill = new ExitGuardAffix();
            mofiySkill.SetOwner(this);

            CorrectToGate(this);
        }
        else
        {
            armorValueCurrent = createExitNode;
        }

		// Runs until isValid becomes false on death.
		StartCoroutine(InvincibleBoss());
		
		this.OnBuffStateEnd();
    }

    protected override void Update()
    {
		this.OnBuffStateUpdate();
		
        if (state == ActorState.eDied)
        {
			// Clearing isValid ends the InvincibleBoss loop.
			isValid = false;
			OnDiedState();
			
            // The cursor steps back one place but never below zero.
            if (curMonsterIndex > 0)
            {
                curMonsterIndex--;
            }

            exitPosList.Add(transform.localPosition);

			// The main boss's death forces every other visible monster to die. A copy's death, if
			// not yet handled, passes the turn on and resets the acting counter.
			if (isBossSubMonster == false)
			{
				foreach (Monster item in GameData.visiableMonsterList)
				{
					if (item != null && item != this)
					{
						item.UpdateActorState(ActorState.eDied, false);
					}
				}
			}
			else if (!isDiedHandled)
			{
				CreateExitIndex();
				MonsterBase.hasTmpActMonsterNum = 0;
			}
        }
        else
        {
			// 更新血量显示
			if (hpComponent)
			{
				// The label is parsed back to an int and rewritten only when it differs from the
				// current HP.
				int curValue = int.Parse(hpComponent.text);
				if (curValue != curState.hp)
				{
					hpComponent.text = curState.hp.ToString();
				}
			}

			if (armorComponent)
			{
				int curValue = int.Parse(armorComponent.text);
				if (curValue != armorValueCurrent)
				{
					armorComponent.text = armorValueCurrent.ToString();
				}

				// At zero armor, both the armor label and its background are hidden.
				if (armorValueCurrent <= 0)
				{
					armorComponent.gameObject.SetActive(false);
					armorBgComponent.gameObject.SetActive(false);
				}
			}

			UpdateStatusView();
        }

		if (!isAppeared)
		{
			this.OnBuffStateEnd();
		}
    }
    public override bool OnTookDamage(Actor fromActor)
    {
		// Half the time the boss turns all-immune before the damage resolves; InvincibleBoss lifts
		// it again once the hero is idle and hasTriggerNext is true.
		if (CommonUtils.IsHit(.5f))
		{
			SetBehaviorState(ActorBuffState.eAllImmune);
		}

        return base.OnTookDamage(fromActor);
    }


    protected override void OnAttackReplying(Hero attackedActor, bool attackSkillIsBeCounted)
    {
        attackActorCount++;
        attackedActor.OnAttackResponsing(this, true);

        // The turn passes on only while this monster is still alive after replying.
        if (state != ActorState.eDied)
        {
            OnStepEnd(attackedActor);
        }
    }

    public override void OnStepEnd(Actor fromActor)
    {
        // 如果是退出状态则删除之前的怪
        if (isExitState)
        {
            // Rebuilds the list keeping, for each corner in matrixPosList order, the first monster
            // standing on it; the rest drop out. Breaking right after Remove stops the foreach
            // from touching the changed list.
            List<MonsterBase> newMonsterList = new List<MonsterBase>();
            for (int i = 0; i < matrixPosList.Count; i++)
            {
				foreach (var item in MonsterBase.MonsterBaseList)
				{
					if (item.matrixPos.Equals(matrixPosList[i]))
					{
						newMonsterList.Add(item);
						MonsterBase.MonsterBaseList.Remove(item);
						break;
					}
				}
            }

			MonsterBase.MonsterBaseList = newMonsterList;
            isExitState = false;
        }
                
        // Ends this monster's round, then hands the turn on, then checks for a split.
        isAtkRoundEnd = true;
        isRoundEnd = true;

        CreateExitIndex();
        MonsterBase.hasTmpActMonsterNum = 0;
        CheckIfNeedSplitSelf();
    }

    /// <summary>
    /// Gives the turn to the first monster, searching from curMonsterIndex with wrap-around, that
    /// is not petrified and not inactive. All other monsters are banned from attacking.
    /// </summary>
    protected void CreateExitIndex()
    {
        MonsterBase.hasTriggerNext = false;
		
		var targetActor = Hero.GetInstance();

        // 取第一个存活的怪
        MonsterBase monster = null;
        
        int monsterIndex = 0;

        List<int> indexList = new List<int>();
        for (int i = 0; i < MonsterBase.MonsterBaseList.Count; i++)
        {
            // Example: with four monsters and curMonsterIndex 2 the search order is 2, 3, 0, 1.
            indexList.Add((curMonsterIndex + i) % MonsterBase.MonsterBaseList.Count);
        }

        for (int i = 0; i < indexList.Count; i++)
        {
            int index = indexList[i];
            monster = MonsterBase.MonsterBaseList[indexList[i]];
            if (monster != null
				&& !monster.HasDebuffState(ActorDebuffState.ePetrochemical)
				&& monster.HasBehaviorState(ActorBehaviorState.eInActive) == false)
            {
                MonsterBase.hasTmpActMonsterNum++;
                if (monster.HasBehaviorState(ActorBehaviorState.eCanNotHurt) == false)
				{
					targetActor.attackActorCount++;
				}
                monsterIndex = index;
                // If index 3 of four acts, the cursor wraps to 0.
                curMonsterIndex = (index + 1) % MonsterBase.MonsterBaseList.Count;
                monster.OnBeDamaged();

                break;
            }
        }

        // This relies on the counter being zero on entry, which the callers here ensure by
        // resetting it right after each call. Zero means nobody could act, so the turn returns to
        // the hero.
        if (MonsterBase.hasTmpActMonsterNum == 0)
        {
            OnBeDamaged();
            GameData.CheckIfHasMonster();
            MonsterBase.hasTriggerNext = true;

            Hero.CheckIfNeedTriggerNext();
        }
        else
        {
            for (int i = 0; i < MonsterBase.MonsterBaseList.Count; i++)
            {
                if (i != monsterIndex)
                {
                    // 不是当前怪就禁用
                    ClonerBossMonster clonerBoss = (ClonerBossMonster)MonsterBase.MonsterBaseList[i];
                    if (clonerBoss != null)
                    {
						clonerBoss.SetBehaviorState(ActorBehaviorState.eBanAttack);
                        clonerBoss.OnBeDamaged();
                    }
                }
            }
        }
    }

    protected void CheckIfNeedSplitSelf()
    {
		// Example: at 60% HP the threshold drops from 0.75 to 0.5 and SplitSelf runs. At 45% it
		// drops to 0.25 and SplitSelf runs again. At 20% it drops to 0 and LastSplitSelf runs.
		// Each check lowers the threshold by only one step.
		if (attrHpPercent < clonerBossHpRate && isBossSubMonster == false)
        {
            clonerBossHpRate -= .25f;
			if (attrHpPercent <= .25f)
            {
                // 分裂最后一个子树
                StartCoroutine(LastSplitSelf());
            }
            else
            {
                StartCoroutine(SplitSelf());
            }
        }
    }

	public override bool OnBeDamaged()
	{
		// If the base refuses, the ban is kept and no split check is made.
		if (!base.OnBeDamaged())
		{
			return false;
		}
		
		// Lifts the eBanAttack that CreateExitIndex puts on monsters that are not acting.
		ResetBehaviorState(ActorBehaviorState.eBanAttack);
		CheckIfNeedSplitSelf();

		return true;
	}
    /// <summary>
    /// 分裂
    /// </summary>
    /// <returns></returns>
    protected IEnumerator SplitSelf()
	{
		float curStamp = Time.time;

		// For 1.5 seconds hasTriggerNext is held false each frame, so no next turn can fire during
		// the split.
		while (Time.time - curStamp < 1.5f)
		{
			MonsterBase.hasTriggerNext = false;
			yield return 0;
		}

		StartCoroutine(SplitSubMyself());
		MonsterBase.hasTriggerNext = true;

        yield return 0;
    }

    protected IEnumerator LastSplitSelf()
    {
		float curStamp = Time.time;

		while (Time.time - curStamp < 1.5f)
		{
			MonsterBase.hasTriggerNext = false;
			yield return 0;
		}

        // The final split drops immunity, clears skill targeting and resets the cursor.
        ResetBehaviorState(ActorBuffState.eAllImmune);

        SkillUI.CancelSelectAllMonster();
        SkillUI.ClearSkillEffect();

        curMonsterIndex = 0;

        // Walks backward so removing entries from visiableMonsterList leaves the remaining indices
        // valid.
        int index = GameData.visiableMonsterList.Count - 1;

        while (index >= 0)
        {
			var currentMonster = (Monster)GameData.visiableMonsterList[index];

            if (currentMonster.isBossSubMonster)
            {
                currentMonster.gameObject.SetActive(false);
                GameData.visiableMonsterList.Remove(currentMonster);
                MonsterBase.MonsterBaseList.Remove(currentMonster);

                // 特效
                SkillFxManager.InstantiateDebuffSkillFX(currentMonster.transform.localPosition);
            }
            else
            {
                // Integer division picks the centre cell; for example, 6 rows and 7 columns give
                // (3, 3).
                matrixPos = new Vector2(GameMacro.rows / 2, GameMacro.columns / 2);

                // 矫正新怪物位置
                CorrectToGate(currentMonster);

                BaseAttribute attribute = new BaseAttribute();
                // The remaining main boss is re-initialised with an atkRate of 0.25.
                attribute.extAttr.atkRate = .25f;

                currentMonster.SetMonsterInitData(attribute, true);
            }

            currentMonster.ReactiveSelf();
            
            index -= 1;
        }

		yield return new WaitForSeconds(.2f);

        SkillFxManager.InstantiateMonsterSkillFX(transform.localPosition);
        MonsterBase.hasTriggerNext = true;

        yield return 0;
    }

    #region invincibleboss
    /// <summary>
    /// 不可死亡boss
    /// </summary>
    /// <returns></returns>
    public IEnumerator InvincibleBoss()
    {
		// Each frame, all-immune is lifted whenever the hero is idle and the next turn may fire.
		while (isValid)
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

    public override int GetShowEnergyNumber()
    {
		if (isBossSubMonster)
		{
			// The cast truncates the rate first: a rate of 1.5 gives 500 for a copy and 1000 for
			// the main boss.
			return 500 * (int)GameData.diffcultyRate;
		}
		
        return 1000 * (int)(GameData.diffcultyRate);
    }
	
	
	#region override some methods
	/// <summary>
	/// 不会进行clone
	/// </summary>
	/// <param name="counter"></param>
	/// <returns></returns>
	public override int OnBeKillClone(int counter)
	{
		// Copies never clone when killed; only the main boss defers to the base.
		if (isBossSubMonster)
		{
			return 0;
		}
		
		return base.OnBeKillClone(counter);
	}
	#endregion

}
