/*
 * Adds val to the target's critical rate through a new BaseAttribute with only
 * extAttr.criticalAtkRate set here, passing isAutoRefresh on; a null target is skipped.
 */
using UnityEngine;

// 增加致命率X%词条
public class CriticalAffix : AttributeAffixBase
{
    public CriticalAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.extAttr.criticalAtkRate = val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("CriticalAffix trigger!");
        }
    }
}
