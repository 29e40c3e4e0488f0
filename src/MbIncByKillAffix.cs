/*
 * When the target has died, adds the truncated affectVal to the magic ball value. No trigger roll
 * is made.
 */
using UnityEngine;

//行 彩球值永久增加X点
public class MbIncByKillAffix : CombatAttackAffixBase
{
    public override bool AutoWork()
    {
        if (target == null)
        {
            return false;
        }
        if (target.state == ActorState.eDied)
        {
            MagicBltUI.IncreaseVal((int)affectVal);
        }
        return true;
    }
}
