/*
 * Adds val to the target's attack rate by giving AddAttribute a new BaseAttribute with only
 * extAttr.atkRate set here; with no target nothing happens.
 */
using UnityEngine;

// 增加攻击力X%词条
public class AttackRateAffix : AttributeAffixBase
{
    public AttackRateAffix(bool autoRefresh = false)
    {
        isAutoRefresh = autoRefresh;
    }

    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.extAttr.atkRate = val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("AttackRateAffix trigger!");
        }
    }
}
