/*
 * Each AutoWork that passes the base check while not suspended adds affectVal armour, truncated,
 * to the owner and to a running total; UnInit subtracts that total before the base UnInit. The
 * constructor marks it self-targeted and cleared by level.
 */
using UnityEngine;

//行 每翻开一个格子时护甲+X，本层有效
public class GridRoundArmorAffix : GridRoundAffixBase
{
    // The armour added so far; UnInit takes it all off again.
    protected int addedArmor = 0;

    public GridRoundArmorAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (!isSuspend)
        {
            SetEffect((int)affectVal);
            // The total adds the same truncated value that SetEffect applied, so removal matches
            // exactly: three triggers at 2.5 add 6, not 7.5.
            addedArmor += (int)affectVal;
            Debug.Log("GridRoundArmorAffix trigger!");
        }
        return true;
    }

    protected override void UnInit()
    {
        SetEffect(-addedArmor);
        addedArmor = 0;
        base.UnInit();
    }

    protected void SetEffect(int val)
    {
        BaseAttribute attribute = new BaseAttribute();
        attribute.extAttr.armor = val;
        owner.AddAttribute(attribute, true);
    }
}
