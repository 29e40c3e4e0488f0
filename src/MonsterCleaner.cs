/*
 * Single-use auxiliary that costs 60 from MagicBltUI. With enough value, the first click plays the
 * animation, launches darts, spends the 60, calls StunByTime(1) and MoveBack on every living
 * monster, and counts the use. With too little, it shows a toast and stays unused, so it can be
 * tried again. FlyDarts fires dartNum darts evenly around a circle, each flying 640 units outward,
 * and destroys them after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 麻醉
/// </summary>
public class MonsterCleaner : AuxiliaryBase
{
	public MutiSpriteAnimation spriteAni;
	public GameObject dartBase;
	public int dartNum;
	public int dartStartAngle;
	public float flyTime=1;

	protected override void Start ()
	{
		base.Start ();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick ();
		if (!isUsed) {
			if (MagicBltUI.MagicVal() >= 60) {
				spriteAni.PlayAtSheetIndex (0, false);
				StartCoroutine (FlyDarts ());
				
				isUsed = true;
				MagicBltUI.DecreaseVal (60);
				List<Monster> monList = GameData.GetAllMonsters ();
				for (int i = 0; i < monList.Count; i++) {
					var mon = monList [i];
					mon.StunByTime (1);
					mon.MoveBack ();
				}
				DataStatistics.data.usedAuxiliaries++;
			} else {
				CommonTooltip.Instance.ShowToast (Localization.Get ("at_not_enough_soul"), 3f);
			}
		}
	}

	IEnumerator FlyDarts ()
	{
		// Darts are spaced 360/dartNum degrees apart, going clockwise from dartStartAngle. With 8
		// darts starting at 90, they head to 90, 45, 0, -45 and so on.
		float itv = 360.0f / dartNum;
		GameObject battle3 = Hero.GetInstance().battleLayer3;
		GameObject[] darts=new GameObject[dartNum];
		for (int i = 0; i < dartNum; ++i) {
			GameObject dartObj = Instantiate (dartBase)as GameObject;
			dartObj.name ="dart_"+i;
			dartObj.transform.parent = battle3.transform;
			dartObj.transform.localPosition = transform.localPosition;
			dartObj.transform.localScale = Vector3.one;
			dartObj.SetActive (true);
			// Degrees are converted to radians for Cos and Sin. The target lies 640 units from the
			// auxiliary's local position in that direction.
			float angle=(dartStartAngle-i*itv)/180*Mathf.PI;
			iTween.MoveTo (dartObj, iTween.Hash ("position", new Vector3 (transform.localPosition.x + 640f * Mathf.Cos (angle), transform.localPosition.y + 640f * Mathf.Sin (angle), 0), "time", flyTime, "islocal", true, "easeType", iTween.EaseType.linear));
			iTween.RotateBy (dartObj, iTween.Hash ("z", 1,"easeType",iTween.EaseType.linear,"loopType", iTween.LoopType.loop,"time",0.5f));
			darts[i]=dartObj;
			// One dart is launched per frame. After the last one, the coroutine waits 1 second and
			// then destroys every dart.
			yield return 1;
		}
		yield return new WaitForSeconds (1f);

		for (int i = 0; i < darts.Length; i++) {
			NGUITools.Destroy (darts [i]);
		}

	}

	public override void OnRightClick ()
	{
		CommonTooltip.Instance.ShowBattleItem (true, auxiliaryAttr.name, auxiliaryAttr.detail, sprite.atlas, "monster_cleaner", null, null, !hasStartShowed);
	}
}
