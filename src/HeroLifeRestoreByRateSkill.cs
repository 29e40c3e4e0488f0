/*
 * After a level-load trigger, heals the self target half a second later by affectVal for each
 * counted kill, then resets the shared kill count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//生命回复按比例
public class HeroLifeRestoreByRateSkill : LevelLoadAffixBase
{
	public HeroLifeRestoreByRateSkill()
	{
        this.isTargetSelf = true;
	}

    /// <summary>
    /// Static, so one count is shared by every instance of this class.
    /// </summary>
    public static int killCount = 0;
	public override bool AutoWork()
	{
		if (base.AutoWork() == false)
		{
			return false;
		}
		
		if(this.target != null && killCount > 0)
		{
        	this.target.StartCoroutine(this.Show());
		}		
		
		Debug.Log("HeroLifeRestoreByRateSkill trigger!");
		return true;
	}

    protected IEnumerator Show()
	{
        yield return new WaitForSeconds(0.5f);

        // Uses the float overload: affectVal 0.02 with 3 kills passes 0.06. Kills counted during
        // the wait are included.
        this.target.RestoreHp(this.affectVal * killCount);

		killCount = 0;
		yield return 0;		
	}
}
