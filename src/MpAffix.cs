/*
 * Hands target.AddAttribute a new BaseAttribute with val as its magic, plus the refresh flag;
 * without a target nothing happens.
 */
using UnityEngine;

// 增加英雄魔力上限X点词条
public class MpAffix : AttributeAffixBase
{
    public MpAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            // The cast truncates toward zero, so 12.9 adds 12.
            attribute.magic = (int)val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("MpAffix trigger!");
        }
    }
}
