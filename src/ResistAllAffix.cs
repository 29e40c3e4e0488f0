/*
 * Hands target.AddAttribute a new BaseAttribute whose extAttr.resistRate is val, kept as a float,
 * plus the refresh flag; without a target nothing happens.
 */
using UnityEngine;

// 增加所有抗性X%词条
public class ResistAllAffix : AttributeAffixBase
{
    public ResistAllAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.extAttr.resistRate = val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("ResistAllAffix trigger!");
        }
    }
}
