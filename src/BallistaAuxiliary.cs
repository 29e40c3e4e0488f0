/*
 * Ballista auxiliary that fires once along one grid line. A left click, while no direction is set,
 * opens the direction picker and passes it this instance. SetDirection turns the bow sprite, marks
 * the direction as set and starts a half-second delay before Shoot. Shoot damages every living
 * monster in the same row or column on the chosen side, and marks the auxiliary used so that it
 * cannot fire again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 弩箭神器
/// </summary>
public class BallistaAuxiliary : AuxiliaryBase
{
	public MutiSpriteAnimation spriteAni;
	protected ToolTipAlignType direction;
	private bool settedDirection;

	protected override void Start ()
	{
		base.Start ();
	}

	/// <summary>
	/// FitPosition runs first, and its ChangeDirection reads the direction stored just before it.
	/// Setting the flag afterwards stops later clicks from reopening the picker.
	/// </summary>
	public void SetDirection (ToolTipAlignType dir)
	{
		direction = dir;
		FitPosition ();
		this.settedDirection = true;
		StartCoroutine (DelayMethod ());
	}

	private IEnumerator DelayMethod ()
	{
		yield return new WaitForSeconds (0.5f);
		Shoot ();
	}

	public override void FitPosition ()
	{
		base.FitPosition ();
		ChangeDirection ();
	}

	/// <summary>
	/// 随机选择一个方向
	/// </summary>
	protected void ChangeDirection ()
	{
		// eUnknow means no direction was given. Random.Range with int bounds excludes the upper
		// bound, so the cast picks an enum value from 1 to 4 inclusive.
		if (direction == ToolTipAlignType.eUnknow) {
			direction = (ToolTipAlignType)Random.Range (1, 5);
		}
		// Each side rotates the bow sprite by a multiple of 90 degrees and moves it 20 units
		// toward that side.
		switch (direction) {
		case ToolTipAlignType.eTop:
			spriteAni.transform.localRotation = Quaternion.Euler (0, 0, 0);
			spriteAni.transform.localPosition = new Vector3 (0, 20, 0);
			break;
		case ToolTipAlignType.eBottom:
			spriteAni.transform.localRotation = Quaternion.Euler (0, 0, 180);
			spriteAni.transform.localPosition = new Vector3 (0, -20, 0);
			break;
		case ToolTipAlignType.eLeft:
			spriteAni.transform.localRotation = Quaternion.Euler (0, 0, 90);
			spriteAni.transform.localPosition = new Vector3 (-20, 0, 0);
			break;
		case ToolTipAlignType.eRight:
			spriteAni.transform.localRotation = Quaternion.Euler (0, 0, 270);
			spriteAni.transform.localPosition = new Vector3 (20, 0, 0);
			break;
		}
	}

	/// <summary>
	/// 通过方向获得某排的怪物列表
	/// </summary>
	/// <returns></returns>
	protected List<Monster> GetMonsterListByDirection ()
	{
		// Top keeps monsters with a smaller x in the same y, and bottom keeps those with a larger
		// x. Left keeps monsters with the same x and a smaller y, and right keeps those with a
		// larger y. Example: from (3,2) facing left, a monster at (3,0) is hit but one at (2,1) is
		// not.
		List<Monster> monList = new List<Monster> ();
		List<Monster> aliveMonsters = GameData.GetAllMonsters ();
		foreach (var mon in aliveMonsters) {
			switch (direction) {
			case ToolTipAlignType.eTop:
				if (mon.MatrixPos.x < MatrixPos.x) {
					if (mon.MatrixPos.y == MatrixPos.y) {
						monList.Add (mon);
					}
				}
				break;
			case ToolTipAlignType.eBottom:
				if (mon.MatrixPos.x > MatrixPos.x) {
					if (mon.MatrixPos.y == MatrixPos.y) {
						monList.Add (mon);
					}
				}
				break;
			case ToolTipAlignType.eLeft:
				if (mon.MatrixPos.x == MatrixPos.x) {
					if (mon.MatrixPos.y < MatrixPos.y) {
						monList.Add (mon);
					}
				}
				break;
			case ToolTipAlignType.eRight:
				if (mon.MatrixPos.x == MatrixPos.x) {
					if (mon.MatrixPos.y > MatrixPos.y) {
						monList.Add (mon);
					}
				}
				break;
			}
		}
		return monList;
	}

	public override
	void OnLeftClick ()
	{
		base.OnLeftClick ();
		if (settedDirection) {
			return;
		}
		CommonTooltip.Instance.ShowXbowDirection (true, this);
	}

	/// <summary>
	/// 选择了方向之后进行发射
	/// </summary>
	private void Shoot ()
	{
		// isUsed stops a second shot, for example from a repeated SetDirection call.
		if (!isUsed) {
			spriteAni.PlayAtSheetIndex (1, false);
			isUsed = true;
		} else {
			return;
		}
		List<Monster> monList = GetMonsterListByDirection ();
		// The bolt hurts by the ballista's effect value (auxiliary_templete.effect_val).
		GameData.tempBullet.hp = (int)auxiliaryAttr.effectVal;
		// Each monster is put into the forced-hurt state before it is damaged. An empty line hits
		// nothing, yet the use is still counted below.
		if (monList.Count > 0) {
			foreach (var mon in monList) {
				mon.SetBehaviorState (ActorDebuffState.eForceBeHurted, true);
				mon.BeHurted (	GameData.tempBullet.hp);
			}
		}
		DataStatistics.data.usedAuxiliaries++;
	}

	public override void OnRightClick ()
	{
		CommonTooltip.Instance.ShowBattleItem (true, auxiliaryAttr.name, auxiliaryAttr.detail, sprite.atlas, "bow", null, null, !hasStartShowed);
	}
}
