/*
 * Single-use auxiliary. The first left click swaps the sprite, calls CurseAffix.Cleaner, counts
 * the use and shows fxObj, and later clicks do nothing.
 */
using UnityEngine;

/// <summary>
/// 清除诅咒
/// </summary>
public class CurseCleaner : AuxiliaryBase
{
	public GameObject fxObj;

	protected override void Start ()
	{
		base.Start ();
	}

	public override void OnLeftClick ()
	{
		base.OnLeftClick ();
		if (!isUsed) {
			isUsed = true;
			UISprite sprite = gameObject.GetComponent<UISprite> ();
			sprite.spriteName = "Saint_tomb_2";
			CurseAffix.Cleaner ();
			DataStatistics.data.usedAuxiliaries++;
			fxObj.gameObject.SetActive (true);
		}
	}
}
