/*
 * Defines a concrete monster that reacts to player clicks, counterattacks the hero and runs side
 * effects when it dies. A left click checks hero and monster state and decides whether a remote
 * monster can be reached. It then picks one of two handlers by actionSeq; they differ in whether
 * the hero's damage lands before or after the counterattack is queued. Counterattacks run as
 * coroutines that wait for isBeAtkRoundEnd, then deal damage and call GameData.AutoWork. On death
 * the monster updates grids, settles boss progress and fires quest event checks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DataTable;
public class Monster : MonsterBase
{
    protected override void Start()
    {
        base.Start();
        // Remote monsters whose type is not found in GameData.baseRemoteMonsterType (IndexOf
        // returns -1) are added to the shared MonsterBase.RemoteMonsterList.
        if (rangeMode == AttackRange.eRemote && GameData.baseRemoteMonsterType.IndexOf(monsterType) == -1)
        {
            MonsterBase.RemoteMonsterList.Add(this);
        }
    }
    protected override void _Dead()
    {   
        // In downthrow mode the monster's grid position is taken off the disappeared list before
        // the base death logic runs.
        if (GameData.gameMode == GameMode.eDownthrow)
        {
            DisappearinglScene.RemoveFromDisappearedList(MatrixPos);
        } 
        base._Dead();
        // A non-remote monster refreshes grids at once and then has GridWork check for pending
        // updates. A remote monster refreshes only when cancelShow holds for its cell; otherwise
        // its position is queued in needUpdateGrids.
        if (rangeMode != AttackRange.eRemote)
        {
            UpdateGrids(true, false, false);
            GridWork.CheckNeedUpdateGrids();
        }
        else if (rangeMode == AttackRange.eRemote)
        {
            if (GridWork.cancelShow((int)matrixPos.x, (int)matrixPos.y))
            {
                UpdateGrids(false, false, false);
            }
            else
            {
                GridWork.needUpdateGrids.Add(matrixPos);
            }
        }

        // Only the main boss, not a boss sub-monster, plays the win sound, sets MaxPastLevel to
        // the last level index of a chapter and marks the boss as killed.
        if (monsterLvlType == MonsterLevelType.eBoss && !isBossSubMonster)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayArenaWin();
            GameData.MaxPastLevel = GameMacro.levelsPerChapter - 1;
            GameData.isKilledBoss = true;
        }
        // Clears the hover state when the dying monster is the object under the cursor.
        if (UICamera.hoveredObject == gameObject)
        {
            OnCursorOff();
        }
        if (monsterType == MonsterType.eOgre)
        {
            // Each event condition is set true only around the trigger checks that follow and is
            // reset to false afterward, so later checks do not see it.
            GameData.SetEvc(QuestEventCondType.eKillOgre, true);
            EventManager.CheckEventTriggerByType(QuestEventType.eOgreChieftain);
            GameData.SetEvc(QuestEventCondType.eKillOgre, false);
        }
        GameData.SetEvc(QuestEventCondType.eKillMonster, true);
        EventManager.CheckEventTriggerByType(QuestEventType.eInBloodBath);
        EventManager.CheckEventTriggerByType(QuestEventType.eEscapeFromCage);
        GameData.SetEvc(QuestEventCondType.eKillMonster, false);
        // Sums normal and elite kills from both the current and total statistics. The check fires
        // on every multiple of 50: for example, 30+10+5+5 = 50 triggers it, while 51 does not.
        if (((DataStatistics.data.killNormalMonsterCounts + DataStatistics.data.killEliteMonsterCounts + DataStatistics.total.killNormalMonsterCounts + DataStatistics.total.killEliteMonsterCounts) % 50) == 0)
        {
            EventManager.CheckEventTriggerByType(QuestEventType.eSoulSanctuary);
        }
    }

    public override void OnLeftClick()
    {
        Hero hero = Hero.GetInstance();
        // The click is rejected with the wrong-action sound if any of these holds: no hero, the
        // monster's round has not ended, it is petrified, clicks are globally disabled, or hero
        // movement is disabled.
        if (hero == null || !this.isRoundEnd || HasDebuffState(ActorDebuffState.ePetrochemical) || !MonsterBase.c_IsClickable || !Hero.isMoveEnabled)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            return;
        }
        if (hero.isKillerMode) // 屠城状态
        {
            // In killer mode a click kills the monster outright, skipping attack resolution.
            _Die(ActorState.eDied, false);
            return;
        }
        if (hero.HasBehaviorState(ActorBuffState.eInvisible)) // 隐身状态
        {
            // Attacking breaks the hero's invisibility before the attack is resolved.
            InvisibleSkill.UnInit(hero);
        }
        if (state != ActorState.eDied && SkillUI.TapOnMonster(this) && PropUI.SetMonster(this))
        {
            // Reset on each click; the handlers increment it once when an attack is allowed.
            attackActorCount = 0;
            // A remote monster is reachable when its cell passes cancelShow or the hero is within
            // remote range. For close-range monsters this is always false.
            bool canRemoteAttack = rangeMode == AttackRange.eRemote && (GridWork.cancelShow((int)matrixPos.x, (int)matrixPos.y) || hero.IsInRemoteArea());
            if (actionSeq == ActionSquence.eFirst)
            {
                ClickPropFirstExecOpration(hero, canRemoteAttack);
            }
            else
            {
                ClickSkillFirstExecOpration(hero, canRemoteAttack);
            }
        }
    }

    virtual protected void ClickPropFirstExecOpration(Hero hero, bool canRemoteAttack)
    {
        bool canAttack = false;
        // Close monsters are always attackable; remote ones need the global canAttackRemote flag
        // or canRemoteAttack.
        if (rangeMode == AttackRange.eClose || GameData.canAttackRemote || canRemoteAttack)
        {
            attackActorCount++;
            canAttack = true;
        }
        if (state != ActorState.eDied)
        {
            if (canAttack)
            {
                // In this order the counterattack coroutine starts before the hero's damage is
                // applied.
                HeroAtkMonster(hero);
                hero.HurtActorByDamageData(this, true);
            }
            else if (!canRemoteAttack)
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_please_use_remote_weapon"), 3);
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
    }

    virtual protected void ClickSkillFirstExecOpration(Hero hero, bool canRemoteAttack)
    {
        bool canAttack = false;
        if (rangeMode == AttackRange.eClose || GameData.canAttackRemote || canRemoteAttack)
        {
            attackActorCount++;
            // The hero's damage is applied first here, so the state check below sees whether this
            // hit killed the monster.
            hero.HurtActorByDamageData(this, true);
            canAttack = true;
        }
        if (state != ActorState.eDied)
        {
            if (canAttack)
            {
                HeroAtkMonster(hero);
            }
            else if (!canRemoteAttack)
            {
                CommonTooltip.Instance.ShowToast(Localization.Get("at_please_use_remote_weapon"), 3);
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
        else
        {
            // If the hit killed the monster, Update runs at once. Unless c_DieOperation is set,
            // the click delay is then set on this monster and AutoWork continues.
            Update();
            if (!c_DieOperation)
            {
                MonsterBase.SetClickDelay(this, true);
                GameData.AutoWork();
            }
        }
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowMonsterTip(true, this, isShowInfo);
        // The info flag is used up by this tip, so later right clicks pass false.
        isShowInfo = false;
    }

    virtual public void HeroAtkMonster(Actor a)
    {
        // An inactive monster does not counterattack. Instead it ends both its attack round and
        // its round, clears the click delay and resumes AutoWork.
        if (!HasBehaviorState(ActorBehaviorState.eInActive))
        {
            switch (rangeMode)
            {
                case AttackRange.eClose:
                    {
                        this.StartCoroutine(CloseAttack(a));
                        break;
                    }
                case AttackRange.eRemote:
                    {
                        this.StartCoroutine(RemoteAttack(a));
                        // A remote attack sets the click delay right after its coroutine starts;
                        // CloseAttack sets it only after its wait ends.
                        MonsterBase.SetClickDelay(this, false);
                        break;
                    }
            }
        }
        else
        {
            isAtkRoundEnd = true;
            isRoundEnd = true;
            MonsterBase.SetClickDelay(null, false);
            GameData.AutoWork();
        }
    }

    public IEnumerator CloseAttack(Actor hero)
    {
        // Polls once per frame until isBeAtkRoundEnd is true, then hits the hero once and
        // finishes.
        while (true)
        {
            if (isBeAtkRoundEnd)
            {
                MonsterBase.SetClickDelay(this, false);
                HurtActorByDamageData(hero, true);
                GameData.AutoWork();
                yield return 0;
                break;
            }
            yield return 0;
        }
    }
    public IEnumerator RemoteAttack(Actor hero)
    {
        while (true)
        {
            if (isBeAtkRoundEnd)
            {
                // Under eCanNotHurt no projectile effect plays and the damage is applied directly.
                if (!HasBehaviorState(ActorBehaviorState.eCanNotHurt))
                {
                    bool HasSpecialAttack = false;
                    for (int i = 0; i < affixList.Count; i++)
                    {
                        MonsterAffixAttribute monsterAffixAttribute = affixList[i] as MonsterAffixAttribute;
                        if (monsterAffixAttribute.type == MonsterAffixType.eSpecialAttack)
                        {
                            HasSpecialAttack = true;
                            break;
                        }
                    }
                    // Cleared before RemoteAtkBackNormal starts. A monster with a special-attack
                    // affix plays two attack effects 0.1 seconds apart; any other plays one.
                    isAtkRoundEnd = false;
                    StartCoroutine(RemoteAtkBackNormal(false));
                    if (HasSpecialAttack)
                    {
                        SkillFxManager.PlayRemoteMonsterAttack(this, hero, true);
                        yield return new WaitForSeconds(0.1f);
                        SkillFxManager.PlayRemoteMonsterAttack(this, hero, false);
                    }
                    else
                    {
                        SkillFxManager.PlayRemoteMonsterAttack(this, hero, true);
                    }
                    
                }
                else
                {
                    HurtActorByDamageData(hero, true);
                }
                GameData.AutoWork();
                yield return 0;
                break;
            }
            yield return 0;
        }
    }

    public override bool CanBeHit()
    {
        // Adds no condition beyond the base check.
        if (!base.CanBeHit())
        {
            return false;
        }
        return true;
    }

    public override void OnCursorOn()
    {
        // The plain attack cursor shows only when neither a prop skill nor a selected skill is
        // active; otherwise the magic attack cursor is used.
        if (PropUI.GetCurrentSkill() == null && SkillUI.GetSelectedSkill() == null)
        {
            CustomCursor.Instance.Type = CustomCursorType.eAttack;
        }
        else
        {
            CustomCursor.Instance.Type = CustomCursorType.eMagicAttack;
        }
    }
}
