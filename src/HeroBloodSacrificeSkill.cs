/*
 * A self buff that trades HP for attack. Init runs DoWork at once, and the first pass through
 * DoWork costs HP, raises atkRate by 0.5, shows the sacrifice icon and starts a skill sound.
 * EndWork removes the 0.5 and destroys the sound's game object.
 */
using UnityEngine;

//爆血
public class HeroBloodSacrificeSkill : SkillBase
{
    protected int hurtedMonsterCount = 0;
    private AudioSource sound;

    public HeroBloodSacrificeSkill()
    {
        this.isTargetSelf = true;
        this.isWorkOnce = true;
        this.isWorkInSightOnly = true;
    }

    /// <summary>
    /// Can trigger until the first use, whatever actor is passed.
    /// </summary>
    public override bool CheckIsTrigger(Actor actor)
    {
        if(this.isHaveUsed == true)
        {
            return false;
        }
        return true;
    }

    protected override bool Init()
    {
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
            // The sacrifice costs 7% of the maximum HP.
            this.parentActor.DecreaseHP(0.070f);//增对2.0
            this.SetEffect(0.5f);
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSacrifice,1);
            // The returned AudioSource is kept so that EndWork can destroy its game object.
            sound = Singleton2Mono<AudioManager>.GetInstance().PlayXXGSkill2Sound();
        }
        return true;
    }

    public override void EndWork()
    {
        if(this.isHaveUsed == true)
        {
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eSacrifice,0);
            // Must stay the negative of the 0.5 added in DoWork, or atkRate drifts with each use.
            this.SetEffect(-0.5f);
            if (sound != null)
            {
                NGUITools.Destroy(sound.gameObject);
            }
        }
    }

    protected void SetEffect(float rate)
    {
        var deltaAttr = new BaseAttribute();
        deltaAttr.extAttr.atkRate = rate;
        this.target.AddAttribute(deltaAttr, true);
    } 
}
