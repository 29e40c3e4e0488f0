using UnityEngine;

//godtype = 7 磐石 debuffout = 6    类型：防技   类型值：6  说明：自身防御+10，生命+10%生命上限（优先于啦啦词条），魔攻-2。反噬：承受法术伤害+3, 不会触发复活币
public class RockDebuffOutAffix : MagicDebuffAffix
{
    public RockDebuffOutAffix()
    {
    }
}
