/*
 * After an attack, gives the owner affectVal coins, truncated to an int (2.9 gives 2), when the
 * target has died; with no target it returns false.
 */
using UnityEngine;

//行 击杀怪物后额外获得X金币
public class CoinIncByKillAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (target == null)
        {
            return false;
        }
        if (target.state == ActorState.eDied)
        {
            owner.ChangeGoldCoins((int)affectVal);
            Debug.Log("CoinIncByKillAffix trigger!");
        }
        return true;
    }
}
