/*
 * Publishes affectVal through the static enhanceRate and flags the owner with eWitchDmgEnhance.
 * UnInit clears the flag and removes this affix from the owner's list.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroWitchDmgEnhanceSkill : AttributeAffixBase
{
    public HeroWitchDmgEnhanceSkill()
    {
    }

    public static float enhanceRate = 0;

    protected override bool Init()
    {
        this.owner.SetBehaviorState(ActorBuffState.eWitchDmgEnhance);
        // Static, so the most recent Init sets the value for every reader; UnInit does not change
        // it.
        HeroWitchDmgEnhanceSkill.enhanceRate = this.affectVal;
        return true;
    }

    protected override void UnInit()
    {
        this.owner.ResetBehaviorState(ActorBuffState.eWitchDmgEnhance);
        this.owner.attrAffixList.Remove(this);
    }
}
