/*
 * Teleports one living non-boss monster to a random usable grid. The destination is swapped out of
 * the usable list and the old grid back in, the surroundings of both grids are refreshed, and the
 * effect plays at each.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransferSkill : PropSkillBase
{
	public TransferSkill():
		base()
	{
	}
	public override bool CheckIsTrigger (ref string tips)
	{
		if (!base.CheckIsTrigger(ref tips)) {
			return false;
		}
		if (GameData.isBossRound) {
			tips = Localization.Get("ppc_boss");
			return false;
		}
		return true;
	}
	public override bool DoWork ()
	{
		base.DoWork();
		if (target != null && target.state != ActorState.eDied) {
			// The cast assumes the target is a Monster; other actor types throw.
			Monster m = (Monster)target;
			if (m.monsterLvlType != MonsterLevelType.eBoss) {
				int index = Random.Range(0, GameData.usableGridList.Count);
				Vector2 matrixPos = GameData.usableGridList[index];
				GameData.usableGridList.Remove(matrixPos);
				GameData.usableGridList.Add(m.MatrixPos);
				m.gameObject.name = "monster_"+((int)matrixPos.x)+((int)matrixPos.y);
				GridWork.RenovateMatrixSurroundings((int)m.MatrixPos.x, (int)m.MatrixPos.y, true, false, false);
				SkillFxManager.PlayTransfer(m.transform.localPosition);
				m.MatrixPos = matrixPos;
				m.FitPosition();
				SkillFxManager.PlayTransfer(m.transform.localPosition);
				GridWork.RenovateMatrixSurroundings((int)m.MatrixPos.x, (int)m.MatrixPos.y, true, true, false);
				GridWork.CheckNeedUpdateGrids();
				return true;
			}
		}
		// Grid updates are checked on the failure path too, and false is returned.
		GridWork.CheckNeedUpdateGrids();
		return false;
	}
}
