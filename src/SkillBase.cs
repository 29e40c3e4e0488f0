/*
 * Base for actor skills that run once a round from the target's autowork list. SetTarget calls
 * Init on a living target, which registers the skill, loads attr.round into the round counters and
 * charges MP. AutoWork then calls DoWork, which spends a round, and CheckWork; when either fails,
 * it runs EndWork and RemoveSelf. isUsed and isUsedByOther tell subclasses whether a call is the
 * first of a fresh cast, the first after a re-cast, or a later round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillBase : AutoWorkBase{
    // 主使
    public Actor coder = null;
    // 宾
    public Actor target = null;
    // 技能模板
    public SkillBaseAttribute attr;
    // 会实际添加实例（攻击附加、单体治疗、单体复活）
    public bool isNeedActualInst;
    // 被动技能
    public bool isPassiveSkill;
    // 范围技能宿主
    public bool isSummoner;
    // 范围技能目标列表
    public SkillBase philosopher;
    public Hashtable targetList;
    public bool isSpecialSkill;
    // 该技能是否需要显示图标
    public bool isNeedUpdatedisplay = true;
    // 该技能类型索引ActorState
    public int stateIdx;
    public BuffType buffType;
    // 技能图标
    public SkillUIBase skillUIBase;
    // 是否生效
    protected bool isUsed;
    /// <summary>
    /// Set by Init when the skill is cast again while in use. Together with a cleared isUsed, it
    /// marks the next DoWork as the first after a re-cast.
    /// </summary>
    protected bool isUsedByOther;
    // 已经使用该技能次数
    protected int usedTime;
    // 该技能总回合数
    protected int roundTotal;
    // 该技能剩余回合数
    protected int roundLeft;
    // 冷却剩余回合数
    protected int coolRoundLeft;
    // 目标是施放者自身（点击即施放）
    public bool isTargetSelf;
    public bool isSkillEffectTeammates;
    public bool isSkillEnabled;
    public bool isImmediate;
    public bool isSelfSkill;
    public bool isWorkOnce;
    public bool isWorkInSightOnly;
    protected bool inSightState;
    // 只作用于英雄
    public bool targetMustBeHuman;
    public bool isStackable;
    public bool isEffectFromAttr;
    protected bool isEffectSetted;
    public bool IsNeedCalcHurt = true;
    // 已学会（装在技能栏上）
    public bool isLearned;
    // 高亮（预览）时只记录伤害基数，不显示debuff图标
    public bool inHighLight;
    // 换关时清除
    public bool isClearByLevel;

    /// <summary>
    /// targetActor, parentActor and isHaveUsed are plain aliases of target, coder and isUsed.
    /// </summary>
    public Actor targetActor {
        get { return target; }
        set { target = value; }
    }

    public Actor parentActor {
        get { return coder; }
        set { coder = value; }
    }

    protected bool isHaveUsed {
        get { return isUsed; }
        set { isUsed = value; }
    }

    /// <summary>
    /// Returns false without a tip when coder, skill or attr is null. The tip sound plays only when
    /// MP is short and isNeedTip is set.
    /// </summary>
    public static bool CheckMp (Hero coder, SkillBase skill, bool isNeedTip){
        if (coder != null && skill != null && skill.attr != null){
            if (coder.mp >= skill.attr.mpCost){
                return true;
            }
            else if (isNeedTip){
                Singleton2Mono<AudioManager>.GetInstance().PlayNotEnoughMana();
            }
        }
        return false;
    }

    public static bool IsManaEnough (Hero coder, SkillBase skill, bool isNeedTip){
        return CheckMp(coder, skill, isNeedTip);
    }

    /// <summary>
    /// True while the skill still works on its target (its rounds) and while it cools down after a
    /// cast: attr.coolRound rounds, counted by UpdateCoolDown once a round.
    /// </summary>
    public bool IsCoolDond (){
        return CheckIsActive() || coolRoundLeft > 0;
    }

    public void UpdateCoolDown (){
        if (coolRoundLeft > 0){
            coolRoundLeft--;
        }
    }

    public void ResetCoolDown (){
        coolRoundLeft = 0;
    }

    public virtual bool CheckIsTrigger(Actor actor){
        // 子类实现
        return true;
    }

    public void SetSkillAttr (SkillBaseAttribute attr) {
        this.attr = attr;
    }
    public void SetCoder(Actor actor){
        coder = actor;
    }

    //重复被触发只刷新回合数
    protected override bool Init () {
        // Without a target, Init does nothing and returns false, so SetTarget also skips the
        // release mark and the cooldown.
        if (target != null) {
            roundTotal = roundLeft = attr.round;
            if (skillUIBase != null){
                skillUIBase.SetCountLabelValue (roundLeft, roundTotal);
            }
            // Only a first cast adds an autowork entry. A re-cast on the same instance resets the
            // rounds and flags instead, so the skill stays listed once.
            if (!isUsed) {
                target.autoworkList.Add (this);
                if (!isPassiveSkill) {
                    target.SetBehaviorState (ActorBehaviorState.eInActive);
    				target.RemoveSkillUI ();
                }
            }
            else {
                isUsed = false;
                isUsedByOther = true;
            }
            usedTime++;
            if (coder){
                coder.ReduceMp(attr.mpCost);
                // With eWitchDmgEnhance, the coder gets back twice the MP cost as HP; for example,
                // a cost of 5 restores 10.
                if (coder.HasBehaviorState(ActorBuffState.eWitchDmgEnhance)){
                    coder.RestoreHp (attr.mpCost * 2);
                }
            }
            return true;
        }
        return false;
    }

    public void UnInit () {
        EndWork ();
        RemoveSelf ();
        // Init makes the target inactive only for active skills, so only those release it here.
        if (!isPassiveSkill && target != null && target.state != ActorState.eDied) {
            target.ResetBehaviorState (ActorBehaviorState.eInActive);
        }
    }
    //设置技能目标
    public virtual void SetTarget (Actor actor) {
        target = actor;
        bool bInit = false;
        // An actor that is not alive still becomes the target but is not initialised.
        if (actor != null && actor.state == ActorState.eAlive) {
	        bInit = Init ();
        }

        if (coder && bInit && isNeedUpdatedisplay){
            coder.skillReleaseStateList [stateIdx] = SkillReleaseState.eRelease;
        }
        // The cooldown starts only on a successful Init and is counted down by UpdateCoolDown.
        if (bInit && attr != null){
            coolRoundLeft = attr.coolRound;
        }

        Debug.Log ("Skill =>" + attr.skillName);
    }
    //if round is 0,just return true
    public bool CheckRound () {
        // Also true when Init never ran, since roundTotal starts at 0.
        if (roundTotal == 0) {
            return true;
        }
        return false;
    }

    public bool CheckIsActive () {
        return roundLeft > 0;
    }

    protected void RemoveSelf () {
        if (target != null) {
            target.autoworkList.Remove (this);
        }
        isUsed = false;
        isUsedByOther = false;
        usedTime = 0;
    }

    public override bool AutoWork () {
        // DoWork runs before CheckWork, so a round is spent first. EndWork runs before RemoveSelf
        // clears isUsed, so EndWork can still see that the effect was applied.
        if (!DoWork () || !CheckWork ()) {
            EndWork ();
            RemoveSelf ();
            return false;
        }

        return true;
    }

    // The return value means continue doing this skill.
    public virtual bool CheckWork () {
        // For example, a roundLeft of 0 after the last decrement ends the skill. An active skill
        // that leaves the living target with no active skills also makes that target active again.
        if (!CheckIsActive () || target.state == ActorState.eDied) {
            if (target.ActiveSkillCount () == 0 && !isPassiveSkill && target.state != ActorState.eDied) {
                target.ResetBehaviorState (ActorBehaviorState.eInActive);
            }
            return false;
        }

        return true;
    }

    public virtual bool DoWork () {
        if (!CheckWork ()) {
            return false;
        }
        // The first call after a cast finds isUsed false and spends no round; subclasses set
        // isUsed afterwards. With attr.round 2 on a fresh cast, roundLeft goes 2, 2, 1, 0, so
        // DoWork does its work three times.
        if (isUsed) {
            roundLeft--;
            if (skillUIBase != null){
                skillUIBase.SetCountLabelValue (roundLeft, roundTotal);
            }
        }
        return true;
    }

    public virtual void EndWork () {
    }

    public void ClearRound(){
        // Forcing roundLeft to 0 makes the next CheckWork end the skill.
        roundLeft = 0;
        if (skillUIBase != null){
            skillUIBase.SetCountLabelValue (roundLeft, roundTotal);
        }
        usedTime = 0;
    }

    public bool IsUsed () {
        return isUsed;
    }

    public bool CheckIsNotUsed () {
        return !isUsed;
    }

    /// <summary>
    /// Gives the coder's skill slot back its idle state, the reverse of the release mark that
    /// SetTarget sets.
    /// </summary>
    protected void UnRegisterActiveState () {
        if (coder && isNeedUpdatedisplay && stateIdx < coder.skillReleaseStateList.Count){
            coder.skillReleaseStateList [stateIdx] = SkillReleaseState.eIdle;
        }
    }

    // 技能目标的显示效果，子类实现
    public virtual void ClearTargetEffect () {
    }

    public virtual void RefreshAffectedTargetEffect () {
    }

    // 用于Hero
    public virtual List<Monster> CheckAvailableMonster(){
        List <Monster> availMonsters = new List <Monster>();
        // Collects each monster from GameData.GetAllMonsters that CheckSkillCanEffectMonster
        // accepts; by default, only active objects are accepted.
        foreach(Monster monster in GameData.GetAllMonsters()){
            if (CheckSkillCanEffectMonster(monster)){
                availMonsters.Add(monster);
            }
        }
        return availMonsters;
    }

    public virtual bool CheckSkillCanEffectMonster(Monster monster){
        return monster.gameObject.activeSelf;
    }
}
