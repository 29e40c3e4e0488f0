/*
 * On a level-load trigger, waits half a second in a coroutine on the self target and then clears
 * traps, with the count taken from affectVal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 1.8
/// </summary>
public class HeroTrapCleanSkill : LevelLoadAffixBase
{

    public HeroTrapCleanSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool AutoWork()
    {
        if (base.AutoWork() == false)
        {
            return false;
        }
        if (this.target != null)
        {
            this.target.StartCoroutine(this.Show());
        }

        Debug.Log("HeroTrapCleanSkill trigger!");
        return true;
    }

    protected IEnumerator Show()
    {
        yield return new WaitForSeconds(0.5f);
        // affectVal is truncated: 2.9 passes 2.
        TrapCleanSkill.CleanTraps((int)this.affectVal);
        yield return 0;
    }
}
