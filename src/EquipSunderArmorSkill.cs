/*
 * Adds attr.val to the target's armorRate through SetExtAttr once per fresh activation and
 * subtracts it in EndWork. The target is cast to Hero, so it must be one.
 */
using UnityEngine;

public class EquipSunderArmorSkill : MultiTargetsSkillBase{
    public EquipSunderArmorSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
    }
    protected void SetEffect(float rate) {
        Hero hero = (Hero) target;
        BaseAttribute attribute = new BaseAttribute ();
        attribute.extAttr.armorRate = rate;
        hero.SetExtAttr(attribute);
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
