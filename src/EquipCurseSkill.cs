/*
 * Lowers the target's resistRate by attr.val through AddAttribute once, on the first DoWork of a
 * fresh activation. EndWork adds the same amount back if it was applied.
 */
using UnityEngine;

public class EquipCurseSkill : MultiTargetsSkillBase{
    public EquipCurseSkill(){
        isPassiveSkill = true;
    }

    protected void SetEffect(float rate) {
        BaseAttribute attribute = new BaseAttribute ();
        attribute.extAttr.resistRate = rate;
        target.AddAttribute(attribute, true);
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsed && !isUsedByOther){
            SetEffect(-1f * attr.val);
            isUsed = true;
        }
        return true;
    }
    public override void EndWork(){
        if (isUsed){
            SetEffect(attr.val);
        }
    }
}
