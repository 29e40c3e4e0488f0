/*
 * Adds val to the target's experience rate through a BaseAttribute with only extAttr.expRate set
 * here; a null target is skipped.
 */
using UnityEngine;

// 增加经验获得X%词条
public class ExpAffix : AttributeAffixBase
{
    public ExpAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.extAttr.expRate = val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("ExpAffix trigger!");
        }
    }
}
