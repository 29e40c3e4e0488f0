/*
 * Restores MP to the self target. The first call restores by the attribute value with a second
 * argument of 5, and later calls restore a fixed 0.05 through the Hero overload.
 */
using UnityEngine;

//战意恢复
public class EquipTreatPlusSkill:SkillBase
{
    public EquipTreatPlusSkill ()
    {
        this.isWorkOnce = true;
        this.isTargetSelf = true;
        
    }

    public override bool DoWork()
    {
        var hero = (Hero)this.target;
        // First use only needs a Hero target and returns before base.DoWork, so the base checks
        // only gate the later calls.
        if (this.isHaveUsed == false && hero != null)
        {
            this.target.RestoreMp(this.attr.val, 5);

            this.isHaveUsed = true;
            return true;
        }
        if (base.DoWork()==false)
        {
            return false;
        }
        if (hero != null)
        {
            hero.RestoreMp(0.05f);
            this.isHaveUsed = true;
        }
        return true;
    }
}
