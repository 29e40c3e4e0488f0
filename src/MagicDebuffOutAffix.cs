using UnityEngine;

//godtype = 9 魔术 debuffOutType = 11 类型：亡术   类型值：11  说明：输出伤害+3，道具投掷伤害+1，承受伤害+3。反噬：不会触发魔兵术，彩球投掷伤害+3
public class MagicDebuffOutAffix : MagicDebuffAffix
{
    public MagicDebuffOutAffix()
    {
    }

    protected override bool Init()
    {
        // Replaces the parent's magic change with intelligence, in Init and UnInit alike.
        SetEffectEx((int)affectVal);
        return true;
    }

    protected override void UnInit()
    {
        SetEffectEx((int)(-1 * affectVal));
    }

    protected void SetEffectEx(int val)
    {
        BaseAttribute attribute = new BaseAttribute();
        attribute.intelligence = val;
        target.AddAttribute(attribute, true);
    }
}
