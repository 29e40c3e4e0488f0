/*
 * Applies attr.val to the target's extended armorRate once, on the first DoWork of a fresh
 * activation. EndWork takes the same amount back, so the change lasts only while the skill runs
 * its rounds.
 */
using UnityEngine;

public class ArmorSunderSkill : SkillBase{
    public ArmorSunderSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
    }
    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsedByOther && !isUsed){
            isUsed = true;
            SetEffect(attr.val);
        }
        return true;
    }
    public override void EndWork(){
        if (isUsed){
            SetEffect(-1f * attr.val);
        }
    }

    protected void SetEffect(float val) {
        BaseAttribute attribute = new BaseAttribute ();
        attribute.extAttr.armorRate = val;
        target.SetExtAttr (attribute);
        Debug.Log ("ArmorSunderSkill trigger!");
    }
}
