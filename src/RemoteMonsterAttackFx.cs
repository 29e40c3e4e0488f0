/*
 * A ranged monster attack effect applies the hit on arrival when isRealAttack is set. It then
 * reports itself finished one second later and destroys its object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RemoteMonsterAttackFx : FxWorkBase
{
	private bool isEnd;

	[HideInInspector]
	public Monster monster;

	[HideInInspector]
	public Actor hero;

	[HideInInspector]
	public bool isRealAttack;

	protected override bool CheckEnd()
	{
		return this.isEnd;
	}

	protected override void EndWork()
	{
		base.EndWork();
		NGUITools.Destroy(base.gameObject);
	}

	public void OnMoveToEnd()
	{
		if (this.monster != null && this.hero != null && this.isRealAttack)
		{
			this.monster.DoMonsterAttackHero(this.hero, false);
		}
		// Setting isEnd after a delay keeps CheckEnd false until then, which holds back EndWork
		// and the destroy.
		base.StartCoroutine(this.setAttack(1f));
	}

	private IEnumerator setAttack(float second)
	{
		yield return new WaitForSeconds(second);
		this.isEnd = true;
		yield break;
	}
}
