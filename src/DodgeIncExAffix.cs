/*
 * Adds val to the target's dodge rate through AddAttribute; with no constructor here,
 * isAutoRefresh keeps whatever the base class sets.
 */
using UnityEngine;

//行 增加闪避率X%词条
public class DodgeIncExAffix : AttributeAffixBase
{
    protected override void SetEffect(float val)
    {
        if (target != null)
        {
            BaseAttribute attribute = new BaseAttribute();
            attribute.extAttr.dodgeRate = val;
            target.AddAttribute(attribute, isAutoRefresh);
            Debug.Log("DodgeIncExAffix trigger!");
        }
    }
}
