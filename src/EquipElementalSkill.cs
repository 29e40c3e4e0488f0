/*
 * Turns the coder's attacks into magic of the element passed to the constructor. The first DoWork
 * sets isEnchanting and the magic type once, and EndWork resets both if they were set.
 */
using UnityEngine;

public class EquipElementalSkill : SkillBase{
    protected MagicType magicType;
    public EquipElementalSkill(MagicType type){
        isPassiveSkill = true;
        isNeedActualInst = true;
        magicType = type;
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsed) {
            coder.isEnchanting = true;
            coder.SetMagicDmgAndType(AttackMode.eMagicAttack, magicType);
            isUsed = true;
        }
        return true;
    }
    public override void EndWork(){
        if (isUsed){
            coder.isEnchanting = false;
            coder.ResetMagicDmgAndType();
        }
    }
}
