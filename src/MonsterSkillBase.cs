/*
 * Base for monster skills that run from their owner's autowork list. SetSkillAttr must come before
 * SetOwner, because SetOwner calls Init, which reads attr. Each trigger uses one of attr.maxCount
 * charges. Once none are left or the owner dies, CheckWork takes the skill off the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterSkillBase : AutoWorkBase {
    // 技能模板
    public MonsterActiveSkillAttribute attr;
    public Actor owner;
    protected bool isUsed;
    protected int currentTriggerCount;

    protected Hero GetTargetHero () {
        return Hero.GetInstance ();
    }

    /// <summary>
    /// Stops at zero.
    /// </summary>
    protected void DecTriggerCount () {
        if (currentTriggerCount > 0) {
            currentTriggerCount--;
        }
    }

    public void SetSkillAttr (MonsterActiveSkillAttribute attr) {
        this.attr = attr;
        currentTriggerCount = attr.maxCount;
    }

    public void SetOwner (Actor actor) {
        this.owner = actor;
        Init ();
    }

    /// <summary>
    /// A null owner makes Init fail. A triggerRate of exactly 1 fires the skill straight away.
    /// </summary>
    protected override bool Init () {
        if (owner != null) {
            if (!isUsed) {
                owner.autoworkList.Add (this);
            }
            if (attr.triggerRate == 1f) {
                AutoWork ();
            }
            return true;
        }
        return false;
    }

    public void UnInit () {
        EndWork ();
        RemoveSelf ();
    }

    protected bool CheckActive () {
        return currentTriggerCount > 0;
    }

    protected void RemoveSelf () {
        if (owner != null) {
            owner.autoworkList.Remove (this);
        }
    }

    public override bool AutoWork () {
        if (!DoWork () || !CheckWork ()) {
            EndWork ();
            return false;
        }
        return true;
    }

    // The return value means continue doing this skill.
    public virtual bool CheckWork () {
        // For example, with maxCount 2, this removes the skill and clears isUsed after two
        // DecTriggerCount calls.
        if (!CheckActive () || owner.state == ActorState.eDied) {
            RemoveSelf ();
            isUsed = false;
            return false;
        }

        return true;
    }

    public virtual bool DoWork () {
        if (!CheckWork ()) {
            return false;
        }

        return true;
    }

    public virtual void EndWork () {
    }
}
