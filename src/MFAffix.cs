/*
 * Adds the affix value, truncated to an int, to the target's magic find (extAttr.mf), refreshing
 * as isAutoRefresh says; with no target it does nothing.
 */
using UnityEngine;

// 增加魔法发现X点词条
public class MFAffix : AttributeAffixBase
{
    public MFAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.extAttr.mf = (int)val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("MFAffix trigger!");
        }
    }
}
