/*
 * On SetTarget, plays the fireball effect from the parent to the target if CheckWork passes and
 * the skill is unused; this class adds nothing else.
 */
using UnityEngine;

/// <summary>
/// 1.8
/// </summary>
public class HeroFireBallSkill : SkillBase
{
    public HeroFireBallSkill()
    {
        this.isWorkOnce = true;
    }

    public override void SetTarget(Actor actor)
    {
        base.SetTarget(actor);
        if(this.CheckWork() == true && this.isHaveUsed == false)
        {
            SkillFxManager.PlayFireball(this.parentActor, this.target);
        }
    }   
}
