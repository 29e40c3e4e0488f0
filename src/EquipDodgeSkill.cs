/*
 * Raises the target's dodgeRate by attr.val through AddAttribute once, on the first DoWork of a
 * fresh activation. EndWork subtracts the same amount again if it was applied.
 */
using UnityEngine;

public class EquipDodgeSkill : SkillBase{
    public EquipDodgeSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
    }

    protected void SetEffect(float rate) {
        BaseAttribute attribute = new BaseAttribute ();
        attribute.extAttr.dodgeRate = rate;
        target.AddAttribute(attribute, true);
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsed && !isUsedByOther){
            SetEffect(attr.val);
            isUsed = true;
        }
        return true;
    }
    public override void EndWork(){
        if (isUsed){
            SetEffect(-1f * attr.val);
        }
    }
}
