/*
 * Fire damage over time, scaled by the coder's main-hand damage.
 */
using UnityEngine;

public class BurningSkill : MultiTargetsSkillBase{
    protected int dmgBase;
	public BurningSkill(){
		isPassiveSkill = true;
	}

    public override bool DoWork(){
        if (!base.DoWork ()){
            return false;
        }
        // dmgBase is read at first activation and on a re-trigger, then reused on later rounds.
        // For example, val 0.5 with dmgBase 30 deals 15 fire damage per round, and nothing on the
        // fresh first call.
        if (!isUsed && !isUsedByOther){
            dmgBase = coder.GetDamage (EquipSlot.eMainHand);
            isUsed = true;
        }
        else if (!isUsed && isUsedByOther){
            dmgBase = coder.GetDamage (EquipSlot.eMainHand);
            isUsed = true;
            SetEffect ((int) (attr.val * dmgBase));
        }
        else {
            SetEffect((int) (attr.val * dmgBase));
        }
        return true;
    }
    public override void EndWork(){
    }

	protected void SetEffect(int dmg){
		target.TakeMagicDamage (dmg, MagicType.eFire, false, true);
	}
}
