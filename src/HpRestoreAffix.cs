/*
 * Each time the level-load base lets AutoWork proceed, starts a coroutine on the target. The
 * coroutine waits half a second and then restores the truncated affectVal of hp.
 */
using System.Collections;
using UnityEngine;

//行 每回合生命恢复X%
class HpRestoreAffix : LevelLoadAffixBase
{
    public HpRestoreAffix()
    {
        isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (target != null)
        {
            target.StartCoroutine(Show());
        }
        Debug.Log("HpRestoreAffix trigger!");
        return true;
    }

    //延时0.5秒回血
    protected IEnumerator Show()
    {
        yield return new WaitForSeconds(0.5f);
        target.RestoreHp((int)affectVal);
        yield return 0;
    }
}
