/*
 * Lowers the target's mgRate by attr.val through AddAttribute on the first DoWork of a fresh
 * activation, and adds it back in EndWork. Each change writes a debug log.
 */
using UnityEngine;

public class HurtEnhanceSkill : SkillBase{
    public HurtEnhanceSkill(){
        isPassiveSkill = true;
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsed && !isUsedByOther){
            isUsed = true;
            SetEffect(-1f * attr.val);
        }
        return true;
    }
    public override void EndWork(){
        if (isUsed){
            SetEffect(attr.val);
        }
    }

    protected void SetEffect(float val) {
        BaseAttribute attribute = new BaseAttribute ();
        attribute.extAttr.mgRate = val;
        target.AddAttribute (attribute, true);
        Debug.Log ("HurtEnhanceSkill trigger!");
    }
}
