/*
 * Adds val to the static coin increase rate whenever a target exists; a negative val lowers the
 * rate.
 */
using UnityEngine;

// 提高金钱掉落数量词条
public class GoldIncAffix : AttributeAffixBase
{
    public static float coinIncRate = 0;
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            coinIncRate += val;
            Debug.Log("GoldIncAffix trigger!");
        }
    }
}
