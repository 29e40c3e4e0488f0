/*
 * Waits for the OnMoveToEnd callback, then hits the target with fire damage. The damage equals the
 * hero's main-hand damage plus intelligence, and the target is forced into its hurt state.
 */
using UnityEngine;

public class FireballFx : FxWorkBase 
{
    private bool isEnd = false;

    protected override bool CheckEnd()
    {
        return isEnd;
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(gameObject);
    }

    public void OnMoveToEnd()
    {
        int dmg = Hero.GetInstance().GetDamage(EquipSlot.eMainHand) + Hero.GetInstance().baseAttr.intelligence;
        target.SetBehaviorState(ActorDebuffState.eForceBeHurted, true);
        target.TakeMagicDamage(dmg, MagicType.eFire, false, true);
        // Setting the flag lets the next Update's CheckEnd run EndWork, which destroys the
        // fireball.
        isEnd = true;
    }
}
