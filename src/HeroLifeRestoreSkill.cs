/*
 * Same flow as the rate version but with its own static kill count: half a second after
 * triggering, it heals affectVal HP per kill and resets the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//生命回复
public class HeroLifeRestoreSkill : LevelLoadAffixBase
{
	public HeroLifeRestoreSkill()
	{
        this.isTargetSelf = true;
	}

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
		
		Debug.Log("HeroLifeRestoreSkill trigger!");
		return true;
	}

    protected IEnumerator Show()
	{
        yield return new WaitForSeconds(0.5f);

        // The cast truncates affectVal before multiplying: 2.7 with 3 kills heals 2 × 3 = 6.
        this.target.RestoreHp((int)this.affectVal * killCount);

		killCount = 0;
		yield return 0;		
	}
}
