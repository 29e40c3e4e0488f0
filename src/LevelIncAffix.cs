/*
 * Adds the truncated val to the hero's maximum level, provided a target is set.
 */
using UnityEngine;

// 增加英雄等级上限词条
public class LevelIncAffix : AttributeAffixBase
{
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            Hero.GetInstance().lvlMax += (int)val;
            Debug.Log("GoldIncAffix trigger!");
        }
    }
}
