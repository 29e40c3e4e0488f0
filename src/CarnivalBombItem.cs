/*
 * Carnival bomb that explodes by itself bombTime seconds after Start, or earlier when clicked. The
 * explosion destroys the bomb and then looks for a coin object at each offset in
 * GameMacro.heartMark around the bomb's cell. Each coin it finds is hidden and lowers
 * CarnivalScene.coinsCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarnivalBombItem : GridBase
{

	public int num = 0;
	public float bombTime = 3;

	protected override void Start ()
	{
		base.Start ();
		StartCoroutine (CountDown (bombTime));
	}

	public override void OnLeftClick ()
	{
		SkillFxManager.PlayBoom (transform.localPosition);
		ResetOccupancyGrid ();
		NGUITools.Destroy (gameObject);

		// Coins are found by name from row and column, so an offset cell with no matching coin
		// object is skipped.
		int row = (int)matrixPos.x;
		int col = (int)matrixPos.y;
		for (int i = 0; i < GameMacro.heartMark.GetLength(0); i++) {
			int rowPos = row + GameMacro.heartMark [i, 0];
			int colPos = col + GameMacro.heartMark [i, 1];
			GameObject coinObj = GameObject.Find ("coin_" + rowPos + colPos);
			if (coinObj != null) {
				coinObj.SetActive (false);
				CarnivalScene.coinsCount--;
			}
		}
	}

	public override void OnRightClick ()
	{
	}

	public static CarnivalBombItem GetScriptComponent (GameObject actor)
	{
		return ObjectBase.GetScriptComponent (actor, "CarnivalBombItem") as CarnivalBombItem;
	}

	/// <summary>
	/// 倒计时一定时间后自动用掉
	/// </summary>
	/// <param name="duration">Duration.</param>
	protected IEnumerator CountDown (float duration)
	{
		// The timeout calls OnLeftClick, so a timed explosion has the same effect as a click.
		yield return new WaitForSeconds (duration);
		OnLeftClick ();
		yield return 0;
	}
}
