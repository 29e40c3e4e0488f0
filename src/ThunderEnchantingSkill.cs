/*
 * Makes the coder's attacks thunder magic. Every DoWork, not only the first, sets isEnchanting and
 * the thunder type again; EndWork resets both once the skill has been used.
 */
using UnityEngine;

public class ThunderEnchantingSkill : SkillBase{
    public ThunderEnchantingSkill(){
        isPassiveSkill = true;
        isNeedActualInst = true;
    }

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        if (!isUsed) {
            isUsed = true;
        }
        coder.isEnchanting = true;
        coder.SetMagicDmgAndType(AttackMode.eMagicAttack, MagicType.eThunder);
        return true;
    }
    public override void EndWork(){
        if (isUsed){
            coder.isEnchanting = false;
            coder.ResetMagicDmgAndType();
        }
    }
}
