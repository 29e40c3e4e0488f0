/*
 * Removes up to effectVal cached traps and turns each cleared grid into chasm terrain.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrapCleanSkill : PropSkillBase
{
	public TrapCleanSkill():
		base()
	{
		isTargetAll = true;
	}
	public override bool DoWork ()
	{
		base.DoWork ();
		CleanTraps((int)attr.effectVal);
		return true;
	}
	public static void CleanTraps(int count) {
		List<MaskGrid> list = GridWork.GetCatcheMaskGrids(MaskGridBindType.eTrap);
		if(CommonUtils.IsNotEmpty(list)) {
			MaskGrid grid;
			for(int i = 0; i < list.Count; i++) {
				// Only the first count entries are cleared: 5 cached traps with count 2 clears
				// two, and count 0 or less clears none.
				if(i >= count) break;
				grid = list[i];
				// The grid is unbound and hidden before its mask is opened and the chasm is
				// generated there.
				grid.bindObject = null;
				grid.bindType = MaskGridBindType.eUnknow;
				grid.gameObject.SetActive(false);
				MaskControl.instance.OpenGrid((int)grid.MatrixPos.x, (int)grid.MatrixPos.y, new Vector2[] { });
				SkillFxManager.CreateDestroy(grid.transform.localPosition);
				InteractivePool.GenerateTerrain(grid.MatrixPos, TerrainType.eChasm, true);
			}
		}
	}
}
