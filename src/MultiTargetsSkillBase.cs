/*
 * Lets one skill act on many actors. A summoner host keeps, in targetList, one child instance of
 * its own runtime type per actor; each child runs as an ordinary single-target skill.
 */
using System;
using System.Collections;
using UnityEngine;

public class MultiTargetsSkillBase : SkillBase {

    public override void SetTarget(Actor actor) {
        if (!isSummoner) {
            base.SetTarget(actor);
        }
        else {
            if (targetList == null) {
                targetList = new Hashtable();
            }

            SkillBase target = null;
            // Casting again on an actor already in the list reuses its child, whose Init then
            // refreshes the rounds.
            if (targetList != null && targetList[actor] != null) {
                target = (SkillBase) targetList [actor];
            }
            else {
                // A new child has isSummoner false, so its SetTarget takes the single-target path.
                target = (SkillBase) Activator.CreateInstance (this.GetType ());
            }

            if (target != null) {
                target.philosopher = this;
                target.isNeedUpdatedisplay = isNeedUpdatedisplay;
                target.SetSkillAttr (attr);
                target.SetCoder (coder);
                target.SetTarget (actor);
                if (targetList [target.target] == null) {
                    targetList.Add (target.target, target);
                }
            }
        }
    }

    public override bool DoWork () {
        if (!base.DoWork ()) {
            // A finished child leaves the host's list, so a later cast on that actor creates a new
            // child.
            if (philosopher != null && philosopher.targetList != null) {
                philosopher.targetList.Remove (target);
            }
            return false;
        }
        return true;
    }
}
