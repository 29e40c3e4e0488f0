/*
 * Carnival coin that hides itself on a left click. If the hero exists, it also plays the money-fly
 * effect with num, plays the pickup sound and lowers CarnivalScene.coinsCount.
 */
using UnityEngine;

public class CarnivalCoinItem : GridBase
{
	public int num = 0;

	public override void OnLeftClick ()
	{
		gameObject.SetActive (false);
		if (Hero.GetInstance()) {
			SkillFxManager.PlayMoneyFly (transform.localPosition, num);
			Singleton2Mono<AudioManager>.GetInstance ().PlayPickBox ();
			CarnivalScene.coinsCount--;
		}
	}

	public override void OnRightClick ()
	{
	}

	public static CarnivalCoinItem GetScriptComponent (GameObject actor)
	{
		return ObjectBase.GetScriptComponent (actor, "CarnivalCoinItem") as CarnivalCoinItem;
	}
}
