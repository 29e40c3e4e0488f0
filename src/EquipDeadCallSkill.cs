/*
 * Strikes the target once in Init, using the coder's attack mode. If the blow kills the target, it
 * becomes a puppet that the skill keeps for attr.round rounds; otherwise the skill removes itself
 * at once.
 */
using UnityEngine;

public class EquipDeadCallSkill : MultiTargetsSkillBase{
    protected Actor puppet;
    public EquipDeadCallSkill(){
        isPassiveSkill = true;
    }

    protected override bool Init () {
        if (!isUsed) {
            // Damage is ceil(attr.val * coder.atk); for example, 1.5 * 7 = 10.5 gives 11.
            int val = Mathf.CeilToInt(attr.val * coder.atk);
            coder.AppendDmgScale(EquipSlot.eMainHand);
            if (coder.attackMode == AttackMode.ePhysicalAttack){
                target.TakeAttackDamage(coder, val, EquipSlot.eMainHand, false, true);
            }
            else if (coder.attackMode == AttackMode.eMagicAttack){
                target.TakeMagicDamage(coder, val, coder.magicType, EquipSlot.eMainHand, false, true);
            }

            // base.Init runs only after target is switched to the puppet, so the rounds and the
            // autowork entry belong to the puppet.
            if (target.state == ActorState.eDied && !isSummoner){
                InitPuppet ();
                puppet.InitHpByKeyRule ();
                target = puppet;
                if (!base.Init ()) {
                    return false;
                }
                isUsed = true;
            }
            else {
                if (!base.Init()) {
                    return false;
                }
                // With roundLeft at 0, the next AutoWork fails and runs EndWork and RemoveSelf.
                roundLeft = 0;
                AutoWork();
                return true;
            }
        }

        return true;
    }

    public void InitPuppet(){
        Vector3 pos = target.transform.position;
        puppet = Puppet.CreatePuppet(pos);
        Monster monster = (Monster)target;
        monster.ChangeStatus(ref puppet);
        // The target must be a Monster; the puppet's grid index is taken out of the free grid
        // pool.
        GameData.enableGridPools.Remove(MaskGrid.GetMapIndex(pos));
    }

    public override bool DoWork() {
        if (!isUsed) {
            isUsed = true;
        }
        // When the puppet is missing or dead, or its rounds run out, it is hidden and dropped from
        // GameData.puppetList.
        if ((puppet == null || puppet.state == ActorState.eDied) || (!base.DoWork ())){
            if (puppet){
                puppet.gameObject.SetActive(false);
                GameData.puppetList.Remove(puppet);
            }
            return false;
        }
        return true;
    }
}
