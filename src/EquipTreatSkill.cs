/*
 * Restores the self target's MP by the attribute value with a second argument of 10 and plays the
 * MP sound, then returns base.DoWork's result.
 */
using UnityEngine;

//战意恢复
public class EquipTreatSkill:SkillBase
{
    public EquipTreatSkill ()
    {
        this.isWorkOnce = true;
        this.isTargetSelf = true;
        
    }

    public override bool DoWork()
    {        
        // The restore runs before the base check, so it happens even when base.DoWork returns
        // false.
        if (this.target != null)
        {
            this.target.RestoreMp(this.attr.val,10);   
            this.isHaveUsed = true;
            Singleton2Mono<AudioManager>.GetInstance().PlayMp2Hp();
        }
        return base.DoWork();
    }
}
