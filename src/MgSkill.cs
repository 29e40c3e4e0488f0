/*
 * Raises the coder's own mgRate by attr.val on the first DoWork of a fresh activation and removes
 * it in EndWork, while the rounds are counted on the target.
 */
using UnityEngine;

public class MgSkill : SkillBase {
    public MgSkill(){
        isPassiveSkill = true;
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsed && !isUsedByOther){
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
        attribute.extAttr.mgRate = val;
        coder.AddAttribute (attribute, true);
        Debug.Log ("MgSkill trigger!");
    }
}
