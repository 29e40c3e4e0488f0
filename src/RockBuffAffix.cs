/*
 * Only the sign of val matters. Zero or positive adds 10 armor, 10 hp and -2 magic, while a
 * negative val applies the opposite: -10, -10 and +2.
 */
using UnityEngine;

//godtype = 7 磐石	类型：防技   类型值：6  说明：自身防御+10，生命+10%生命上限（优先于啦啦词条），魔攻-2。反噬：承受法术伤害+3, 不会触发复活币
public class RockBuffAffix : AttributeAffixBase
{
    protected override void SetEffect(float val)
    {
        int sign = 1;
        if (val < 0)
        {
            sign = -1;
        }
        BaseAttribute attribute = new BaseAttribute();
        attribute.extAttr.armor = sign * 10;
        attribute.hp= sign * 10;
        attribute.magic= sign * -2;
        target.AddAttribute(attribute, true);
    }
}
