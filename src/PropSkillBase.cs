/*
 * Base for usable props. SetSkillAttr loads the use count and shows or hides the prop button.
 * SetTarget or SetGrid then pays the magic cost, spends one use and runs DoWork. When DoWork
 * returns true, they also run EndWork, which counts the use and hides the button once no uses are
 * left.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropSkillBase{
    // 技能模板
    public PropAttribute attr;
    //技能使用对象
    public bool isTargetSelf;
    public bool isTargetAll;
    public bool isTargetGrid;
    public Actor owner = null;
    public Actor target = null;
    public GridBase gridTarget;
    public bool isTargetActive = true;
    public PropUI btnObj;
    protected bool isCanBeDestroyed = true;
    /// <summary>
    /// Uses left. It counts down only while isCanBeDestroyed is true.
    /// </summary>
    protected int destroyCounter = 1;

    public int GetLeftUseCount(){
        return destroyCounter;
    }

    public void SetLeftUseCount(int val){
        destroyCounter = val;
        // btnObj must be set; its label shows the new count.
        btnObj.leftUseCountLabel.text = destroyCounter.ToString();
    }

    public void SetSkillAttr (PropAttribute attr) {
        this.attr = attr;

        if (this.attr != null){
            destroyCounter = this.attr.destroyCounter;
            // An attr count of 0 hides the button and turns off counting, so IsDestroy stays
            // false.
            if (destroyCounter == 0){
                btnObj.gameObject.SetActive(false);
                isCanBeDestroyed = false;
            }
            else{
                btnObj.gameObject.SetActive(true);
            }
        }
    }
    public void SetOwner(Actor actor){
        owner = actor;
    }

    public virtual bool SetTarget(Actor actor){
        target = actor;
        // A prop that is not isTargetActive leaves the target inactive.
        if (target != null && !isTargetActive){
            target.SetBehaviorState(ActorBehaviorState.eInActive);
        }
        // The cost is paid and the use spent before DoWork runs, whatever DoWork returns.
        MagicBltUI.DecreaseVal(attr.GetFullCost());
        //把magic消耗值传递出去
        if (isCanBeDestroyed && destroyCounter > 0){
            destroyCounter--;
        }
        // For example, a destroyCounter of 1 drops to 0 here, so EndWork hides the button.
        bool isDead = DoWork ();
        if (isDead){
            EndWork ();
        }
        // Runs after every targeted use, even when DoWork returns false.
        GameData.CheckIfHasMonster();
        return isDead;
    }

    public virtual bool SetGrid(GridBase grid){
        gridTarget = grid;
        MagicBltUI.DecreaseVal(attr.GetFullCost());
        //把magic消耗值传递出去
        if (isCanBeDestroyed && destroyCounter > 0){
            destroyCounter--;
        }
        bool isDead = DoWork();
        if (isDead){
            EndWork();
        }
        return isDead;
    }
    public virtual bool CheckIsTrigger(ref string tips){
        // A cost equal to the available magic is allowed.
        if (attr.GetFullCost() > MagicBltUI.MagicVal()){
            //魔法不够
            tips = Localization.Get("at_not_enough_soul");
            return false;
        }
        return true;
    }
    public virtual bool DoWork(){
        if (attr != null){
            if (!string.IsNullOrEmpty(attr.sound)){
                Singleton2Mono<AudioManager>.GetInstance().PlayPropSound(attr.sound, 1f, 0f);
            }
        }
        return true;
    }
    public virtual void EndWork(){
        if (IsDestroy ()) {
            btnObj.gameObject.SetActive(false);
        }
        // Counts every finished use in the statistics.
        DataStatistics.data.usedProps++;
    }

    public virtual List<Monster> CheckAvailableMonster(){
        List <Monster> availMonsters = new List <Monster>();
        foreach(Monster monster in GameData.GetAllMonsters()){
            if (CheckSkillCanEffectMonster(monster)){
                availMonsters.Add(monster);
            }
        }
        return availMonsters;
    }

    public virtual bool CheckSkillCanEffectMonster(Monster monster){
        // The default accepts any monster whose object is active.
        return monster.gameObject.activeSelf;
    }
    public bool IsDestroy(){
        return isCanBeDestroyed && destroyCounter == 0;
    }
}
