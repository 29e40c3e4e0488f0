/*
 * Adds the truncated val both to the hero's magic damage buff and to its physical taken-damage
 * value.
 */
using UnityEngine;

//godtype = 9 魔术	类型：亡术   类型值：11  说明：输出伤害+3，道具投掷伤害+1，承受伤害+3。反噬：不会触发魔兵术，彩球投掷伤害+3
public class MagicBuffAffix : AttributeAffixBase
{
    protected override void SetEffect(float val)
    {
        Hero.GetInstance().dmgMagBuff += (int)val;
        Hero.GetInstance().takeDmgPhyDeuff += (int)val;
    }
}
