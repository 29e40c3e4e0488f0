/*
 * A once-only self buff. Init runs DoWork, which after base.DoWork passes adds 0.5 to the target's
 * dodgeRate and shows the dodge icon. EndWork subtracts 0.5 and clears the icon only if the buff
 * was applied.
 */
using UnityEngine;

//闪避
public class HeroDodgeSkill : SkillBase
{
    public HeroDodgeSkill()
	{
		this.isTargetSelf = true;
        this.isWorkOnce = true;
        this.isWorkInSightOnly = true;		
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
			this.SetEffect(0.5f);
			this.isHaveUsed = true;
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDodgeCall,1);
		}
        return true;
    }
	
	public override void EndWork()
	{
        if(this.isHaveUsed == true)
        {
			this.SetEffect(-0.5f);
			BuffManagerBase.GetInstance().setBuff(ActorBuffState.eDodgeCall,0);
        }
	}
	
	/// <summary>
	/// Public and additive: any caller passing a value must later pass its negative to undo it.
	/// </summary>
	public void SetEffect(float val)
	{
		BaseAttribute deltaAttr = new BaseAttribute();
        deltaAttr.extAttr.dodgeRate = val;
        this.target.AddAttribute(deltaAttr,true);
	}
}
