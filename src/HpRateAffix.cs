/*
 * Adds val to the target's hp rate, passing the auto-refresh choice from the constructor through
 * to AddAttribute. Nothing happens when there is no target.
 */
using UnityEngine;

//威胁 增加英雄自身生命X%词条
public class HpRateAffix : AttributeAffixBase
{
    public HpRateAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.extAttr.hpRate = val;
            target.AddAttribute(attribute,isAutoRefresh);
            Debug.Log("HpAffix trigger!");
        }
    }
}
