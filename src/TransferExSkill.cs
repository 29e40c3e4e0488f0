/*
 * Moves each listed monster to a random usable grid outside boss rounds. Each move swaps the
 * destination out of the usable list and the monster's old grid back in. It then refreshes the
 * surroundings of both grids and plays the transfer effect at each.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransferExSkill : PropSkillBase
{
	public TransferExSkill():
		base()
	{
		isTargetAll = true;
	}
	public override bool CheckIsTrigger (ref string tips)
	{
		List<Monster> monsters = GameData.GetMonsterListWithoutPetrochemical();
		if (!base.CheckIsTrigger(ref tips)) {
			return false;
		}
		if (GameData.isBossRound) {
			tips = Localization.Get("ppc_boss");
			return false;
		}
		if (monsters.Count <= 0) {
			tips = Localization.Get("ppc_no_monster");
			return false;
		}
		// Needs more usable grids than monsters: 3 monsters with 3 usable grids are refused.
		if (monsters.Count >= GameData.usableGridList.Count) {
			tips = Localization.Get("ppc_transfer_prop");
			return false;
		}
		return true;
	}
	public override bool DoWork ()
	{
		base.DoWork ();
		List<Monster> monsters = GameData.GetMonsterListWithoutPetrochemical();
		foreach(Monster m in monsters) {
			if (m != null && m.state != ActorState.eDied && !GameData.isBossRound) {
				int index = Random.Range(0, GameData.usableGridList.Count);
				Vector2 matrixPos = GameData.usableGridList[index];
				GameData.usableGridList.Remove(matrixPos);
				// Removing one grid and adding one keeps the list size fixed, so the list never
				// empties during the loop, and a later monster may land on a grid an earlier one
				// just left.
				GameData.usableGridList.Add(m.MatrixPos);
				m.gameObject.name = "monster_"+((int)matrixPos.x)+((int)matrixPos.y);
				GridWork.RenovateMatrixSurroundings((int)m.MatrixPos.x, (int)m.MatrixPos.y, true, false, false);
				SkillFxManager.PlayTransfer(m.transform.localPosition);
				m.MatrixPos = matrixPos;
				m.FitPosition();
				GridWork.RenovateMatrixSurroundings((int)m.MatrixPos.x, (int)m.MatrixPos.y, true, true, false);
				SkillFxManager.PlayTransfer(m.transform.localPosition);
			}
		}
		GridWork.CheckNeedUpdateGrids();
		return true;
	}
}
