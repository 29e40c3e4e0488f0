/*
 * Unblocks the grids around the chosen point and marks that point with a shade sprite and light
 * effect, as TrapMarkSkill does. Each changed grid is set to unblocked, has its game state updated
 * and is drawn as explored.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnblockSkill : PropSkillBase
{
	public UnblockSkill():
		base()
	{
		isTargetGrid = true;
	}
	public override bool DoWork ()
	{
		base.DoWork ();

		if (gridTarget != null) {
			List<MaskGrid> grids = GridWork.GetPointSurrsmaskGrid(gridTarget.MatrixPos);
			foreach(MaskGrid grid in grids) {
				// Grids that are already unblocked are skipped, so they are neither redrawn nor
				// updated again.
				if(grid.gridState != GridState.eUnblock) {
					grid.gridState = GridState.eUnblock;
					grid.ChangeGameStateForBlockGrid(GridState.eUnblock);
					MaskControl.instance.DrawGrid((int)grid.MatrixPos.x, (int)grid.MatrixPos.y, MaskExploreType.eExplore);
				}
			}
			GameObject markLayer = new GameObject("unblock_mark");
			markLayer.transform.parent = GameData.GetSceneElement("battleLayer1").transform;
			GridBase markGrid = markLayer.AddComponent<GridBase>();
			markGrid.MatrixPos = gridTarget.MatrixPos;
			markGrid.FitPosition();
			// The marked point leaves the usable list and is set as occupied, so the random-grid
			// skills no longer pick it.
			GameData.usableGridList.Remove(markGrid.MatrixPos);
			markGrid.SetOccupancyGrid();
			UISprite unblock = markLayer.AddComponent<UISprite>();
			unblock.atlas = PropUI.GetCurrentProp().sprite.atlas;
			unblock.spriteName = PropUI.GetCurrentProp().propAttr.spriteNameShade;
			unblock.depth = 10;
			unblock.MakePixelPerfect();
			GameObject prefabLight = Resources.Load(GameData.GetEffectStr("totem_light")) as GameObject;
			GameObject light = Object.Instantiate(prefabLight) as GameObject;
			light.transform.parent = markLayer.transform;
			light.transform.localPosition = Vector3.zero;
			light.transform.localScale = Vector3.one;
		}
		return true;
	}
}
