/*
 * A clickable coin that hides itself on click and, when a hero instance exists, plays the
 * money-fly effect with num, a pickup sound and the quest event check.
 */
using UnityEngine;

public class CoinItem : ObjectBase
{
	public int num = 0;

	/// <summary>
	/// Joined as strings, e.g. row 2, col 5 gives "coin_25".
	/// </summary>
	public static string GetCoinObjName(int row, int col)
	{
		return "coin_" + row + col;
	}

	protected override void OnClick()
	{		
		this.gameObject.SetActive(false);

        Hero hero = Hero.GetInstance();

		if (hero)
		{
			GameData.curUserProp.updateInstanceMy(null, null);

			SkillFxManager.PlayMoneyFly
				(transform.localPosition, num);
			
			Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();

            EventManager.CheckEventTriggerByType(QuestEventType.eOnTheRoadToRich);
		}
	}

	public static CoinItem GetScriptComponent(GameObject actor)
	{
		return ObjectBase.GetScriptComponent(actor, "CoinItem") as CoinItem;
	}
}
