/*
 * Deals extra main-hand damage to its targets. The first successful DoWork hits for 90% of the
 * parent's main-hand damage and each later one for 17%; EndWork has nothing to undo.
 */
using UnityEngine;

//流血
public class HeroBleedingSkill : MultiTargetsSkillBase
{
    public HeroBleedingSkill()
    {
        this.isWorkOnce = true;
        this.isWorkInSightOnly = true;
    }

    public override bool DoWork()
    {
        if (base.DoWork() == false)
        {
            return false;
        }
        if (this.isHaveUsed == false)
        {
            this.SetEffect(0.9f);
            this.isHaveUsed = true;
            return true;
        }
        this.SetEffect(0.17f);          

        return true;        
    }

    public override void EndWork()
    {
        
    }

    protected void SetEffect(float rate)
    {
        // The result is rounded up: main-hand damage 20 gives 18 at 0.9, and ceil(3.4) = 4 at
        // 0.17.
        int finalHarm = Mathf.CeilToInt(this.parentActor.GetDamage(EquipSlot.eMainHand) * rate);
        this.target.TakeAttackDamage(this.parentActor, finalHarm, EquipSlot.eMainHand, false, true);
    } 
}
