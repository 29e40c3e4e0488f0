/*
 * Adds val, truncated to an int, to the target's hp through AddAttribute, passing isAutoRefresh
 * on; a null target is skipped.
 */
using UnityEngine;

// 增加英雄自身生命X点词条
public class HpAffix : AttributeAffixBase
{
    public HpAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.hp = (int)val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("HpAffix trigger!");
        }
    }
}
