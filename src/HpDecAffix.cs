/*
 * Lowers the target's hp by val, truncated before negating (2.9 gives -2), through AddAttribute.
 */
using UnityEngine;

// 降低目标生命上限X点
public class HpDecAffix : AttributeAffixBase
{
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.hp = -(int)val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("HpDecAffix trigger!");
        }
    }
}
