/*
 * Raises the parent actor's atkRate by 1 and shows the crush icon, and EndWork undoes both. The
 * parent's isCrushBlockGrid flag allows only one crush to be active at a time.
 */
using UnityEngine;

//爆破
public class HeroCrushSkill : SkillBase
{	
    public HeroCrushSkill()
	{
		this.isTargetSelf = true;
        this.isWorkOnce = true;
        this.isWorkInSightOnly = true;		
        this.buffType = BuffType.eBuff;
	}
	
	protected override bool Init()
	{
		// A second Init while the flag is set returns false at once, before anything else runs.
		if(this.parentActor.isCrushBlockGrid == false)
		{
			this.parentActor.isCrushBlockGrid = true;
		}
		else
		{
			return false;
		}
		// On a re-init after use, the earlier +1 is taken off before base.Init and DoWork run.
		if (this.isHaveUsed == true)
		{
			this.SetEffect(-1f);
		}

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
            this.SetEffect(1f);
            this.isHaveUsed = true;
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCrush,1);
		}
        return true;
    }

	public override void EndWork()
	{
	    if(this.isHaveUsed == true)
	    {
            this.SetEffect(-1f);
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eCrush,0);
	    }   
		// Cleared even when the effect was never applied, so the next Init can proceed.
		this.parentActor.isCrushBlockGrid = false;
	}

    protected void SetEffect(float rate)
    {
        var deltaAttr = new BaseAttribute();
        deltaAttr.extAttr.atkRate = rate;
        this.parentActor.AddAttribute(deltaAttr, true);
    } 
}
