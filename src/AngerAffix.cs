/*
 * Raises the owner's hp and extra damage by affectVal on each round call, as long as the owner is
 * alive and the affix is not suspended. Suspend takes back the whole accumulated gain in one step.
 * After Suspend, the next working call only re-arms the affix through isUsed and grants no gain.
 */
using UnityEngine;

//行 没有秘箱。每次击杀怪物后攻击力和生命增加3

public class AngerAffix : RoundAffixBase
{
    /// <summary>
    /// Running sum of all gains. With affectVal 3 over four gains this reaches 12, so Suspend
    /// subtracts 12 from both hp and damage.
    /// </summary>
    protected int totalVal = 0;
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (owner.state != ActorState.eDied && !isSuspend)
        {
            if (isUsed)
            {
                totalVal += (int)affectVal;
                SetEffect( (int)affectVal, (int)affectVal);
                owner.SetBehaviorState(ActorBuffState.eAtkUp);
                owner.SetBehaviorState(ActorBuffState.eHpUp);
            }
            else
            {
                isUsed = true;
            }
        }
        return true;
    }

    public override void Resume()
    {
        base.Resume();
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();
        SetEffect(-1 * totalVal, -1 * totalVal);
        owner.ResetBehaviorState(ActorBuffState.eAtkUp);
        owner.ResetBehaviorState(ActorBuffState.eHpUp);
        totalVal = 0;
        isUsed = false;
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }

    protected void SetEffect(int extraHp,int extraDmg)
    {
        BaseAttribute attribute = new BaseAttribute();
        attribute.hp = extraHp;
        attribute.extAttr.dmgExtra = extraDmg;
        owner.AddAttribute(attribute, true);
    }
}
