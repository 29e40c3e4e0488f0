/*
 * Single-use camp fire. The first click puts the fire out, calls WeakenAffix.Cleaner and restores
 * HP equal to half the hero's skill count, rounded up (5 skills give 3). It then counts the use
 * and checks for dream-type events.
 */
using UnityEngine;

public class TentAuxiliary : AuxiliaryBase
{
	public GameObject fireFx;
	protected override void Start ()
	{
		base.Start ();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick ();
		if (!isUsed) {
			isUsed = true;
			fireFx.SetActive (false);
			sprite.spriteName = "scrap_cave_fire_off";
			WeakenAffix.Cleaner ();
			Hero.GetInstance().RestoreHp (Mathf.CeilToInt (Hero.GetInstance().skillList.Count / 2.0f));
			DataStatistics.data.usedAuxiliaries++;
			EventManager.CheckEventTriggerByType (QuestEventType.eInDream);
		}
	}
}
