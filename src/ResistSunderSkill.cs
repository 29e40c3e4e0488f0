/*
 * Lowers the target's resistRate by attr.val through AddAttribute on the first DoWork of a fresh
 * activation, and adds it back in EndWork. Each change writes a debug log.
 */
using UnityEngine;

public class ResistSunderSkill : SkillBase{
    public ResistSunderSkill(){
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
        attribute.extAttr.resistRate = val;
        target.AddAttribute (attribute, true);
        Debug.Log ("ResistSunderSkill trigger!");
    }
}
