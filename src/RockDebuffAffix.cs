/*
 * Adds the truncated affectVal to the hero's all-damage-taken value on init, and adds its negation
 * on uninit. So affectVal 3.6 adds 3 and then -3.
 */
using UnityEngine;

//godtype = 7 磐石 debugType = 6   类型：防技   类型值：6  说明：自身防御+10，生命+10%生命上限（优先于啦啦词条），魔攻-2。反噬：承受法术伤害+3, 不会触发复活币
public class RockDebuffAffix : AffixSkillBase
{
    public RockDebuffAffix()
    {
        isTargetSelf = true;
    }

    protected override bool Init()
    {
        Hero.GetInstance().takeDmgAllDebuff += (int)affectVal;
        return true;
    }

    protected override void UnInit()
    {
        base.UnInit();
        Hero.GetInstance().takeDmgAllDebuff += (int)(-1 * affectVal);
    }
}
